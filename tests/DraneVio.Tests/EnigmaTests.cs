/*
 * Tests round-trip encryption with Enigma. A helper writes an ASCII XML sample into a fresh
 * temporary folder and encrypts it with a passphrase. One test decrypts the result to a file, an
 * XElement, a string and a byte array, then re-encrypts accented text. The other test checks that
 * a different passphrase throws CryptographicException in the string, stream and file forms.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Codificatore;
using Xunit;

namespace DraneVio.Tests
{
    public class EnigmaTests
    {
        private const string Xml = "<Dispositivo><IdDispositivo>7</IdDispositivo></Dispositivo>";

        private static string Cifrato(string frase, string cartella)
        {
            string chiaro = Path.Combine(cartella, "chiaro.xml");
            string cifrato = Path.Combine(cartella, "cifrato.bin");
            // ASCII encoding lets the later byte-array assertion compare directly against
            // Encoding.ASCII.GetBytes(Xml).
            File.WriteAllText(chiaro, Xml, Encoding.ASCII);
            new Enigma(frase).Cripta(chiaro, cifrato);
            return cifrato;
        }

        [Fact]
        public void EncryptsAFileAndDecryptsItBackInEveryForm()
        {
            string cartella = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string cifrato = Cifrato("frase segreta", cartella);
            Assert.NotEqual(Xml, File.ReadAllText(cifrato));

            var enigma = new Enigma("frase segreta");
            string decifrato = Path.Combine(cartella, "decifrato.xml");
            enigma.Decripta(cifrato, decifrato);
            Assert.Equal(Xml, File.ReadAllText(decifrato));

            string temporaneo = Path.Combine(cartella, "temp.xml");
            // The returned element must expose the child IdDispositivo with value 7, and the
            // temporary path must no longer exist afterwards.
            Assert.Equal("7", enigma.DecriptaStream(cifrato, temporaneo).Element("IdDispositivo").Value);
            Assert.False(File.Exists(temporaneo));

            Assert.Equal(Xml, enigma.DecriptaStringa(cifrato));
            Assert.True(Encoding.ASCII.GetBytes(Xml).SequenceEqual(enigma.DecriptaByteArray(cifrato)));

            string accentato = Path.Combine(cartella, "accentato.xml");
            // Written with the default UTF-8 encoding, so the assertion requires DecriptaStringa
            // to return the non-ASCII characters intact.
            File.WriteAllText(accentato, "<Nota>perché sì</Nota>");
            // Reuses and overwrites the earlier cipher file.
            enigma.Cripta(accentato, cifrato);
            Assert.Equal("<Nota>perché sì</Nota>", enigma.DecriptaStringa(cifrato));
        }

        [Fact]
        public void AWrongPassphraseFailsToDecrypt()
        {
            string cartella = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string cifrato = Cifrato("frase segreta", cartella);
            Assert.ThrowsAny<CryptographicException>(() => new Enigma("altra frase").DecriptaStringa(cifrato));

            // The decrypted text is a temporary file: it goes, and the input is closed, also on a failure.
            string temporaneo = Path.Combine(cartella, "temp.xml");
            Assert.ThrowsAny<CryptographicException>(() => new Enigma("altra frase").DecriptaStream(cifrato, temporaneo));
            Assert.False(File.Exists(temporaneo));
            Assert.ThrowsAny<CryptographicException>(() => new Enigma("altra frase").Decripta(cifrato, temporaneo));
            // Opening with FileShare.None throws if a failed call above left the cipher file open,
            // so this line checks that the handle was released.
            new FileStream(cifrato, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        }
    }
}
