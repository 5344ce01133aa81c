/*
 * Encrypts and decrypts files with Rijndael in its default CBC mode, using a key and IV that are
 * both derived from a secret phrase through SHA-384. Frase must be set, either directly or through
 * the constructor, before any public method runs, because only that fills _Chiave and _IV. Cripta
 * and Decripta stream one file into another through Transform. DecriptaStream decrypts to a
 * temporary file through TransformS and returns it parsed as XML. DecriptaStringa and
 * DecriptaByteArray decrypt a whole file in memory through TransformInStream.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Codificatore
{
    public class Enigma
    {
        private string _Frase = "";
        
        /// <summary>
        /// Parsed result of the last DecriptaStream call; only TransformS writes it.
        /// </summary>
        private XElement _StreamOut;
        /// <summary>
        /// Both arrays stay null until Frase is set, and assigning a null Key or IV to the
        /// algorithm throws.
        /// </summary>
        private byte[] _IV;
        private byte[] _Chiave;
        
        /// <summary>
        /// These paths persist between calls, so a later call that passes a null or empty path
        /// reuses the earlier one; while either is still empty, Transform and TransformS touch no
        /// file.
        /// </summary>
        private string _FileInput = "";
        private string _FileOutput = "";

        //Enigma(string FraseSegreta)
        //Costruttore
        //Inizializza oggetto Enigma
        //Genera la chiave di codifica

        public Enigma()
        {

        }

        public Enigma(string FraseSegreta)
        {
            Frase = FraseSegreta; 
        }

        /// <summary>
        /// Write-only; each assignment regenerates key and IV, so all later calls use the new
        /// phrase.
        /// </summary>
        public string Frase
        {
            set
            {
                _Frase = value;
                GenerateKey(_Frase);
            }
        }

        /// <summary>
        /// SHA-384 yields 48 bytes: bytes 0 to 23 become the 192-bit key and bytes 24 to 39 the
        /// 16-byte IV, and the last 8 are not used. The same phrase therefore always gives the same
        /// key and IV, which is what lets Decripta reverse Cripta.
        /// </summary>
        private void GenerateKey(string FraseSegreta)
        {
            _Chiave = new byte[24];
            _IV = new byte[16];
            // Encoding.ASCII replaces each non-ASCII character with '?', so phrases that differ
            // only in such characters give the same key.
            byte[] _Frase = Encoding.ASCII.GetBytes(FraseSegreta);
            SHA384Managed _shaMd = new SHA384Managed();
            _shaMd.ComputeHash(_Frase);
            byte[] _hashCalcolato = _shaMd.Hash;
            for (int i = 0; i < 24; i++) _Chiave[i] = _hashCalcolato[i];
            for (int i = 24; i < 40; i++) _IV[i - 24] = _hashCalcolato[i];
        }

        public void Cripta(string FileInput,string FileOutput)
        {
            try
            {
                // For example, Cripta("a.txt", null) after an earlier Cripta("x", "b.enc")
                // encrypts a.txt into b.enc.
                if (FileInput != null && FileInput.Length > 0) { _FileInput = FileInput; }
                if (FileOutput != null && FileOutput.Length > 0) { _FileOutput = FileOutput; }
                // A null input sends Transform down its file-to-file branch.
                Transform(null, TransformType.CODIFICA);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        public void Decripta(string FileInput, string FileOutput)
        {
            try
            {
                if (FileInput != null && FileInput.Length > 0) { _FileInput = FileInput; }
                if (FileOutput != null && FileOutput.Length > 0) { _FileOutput = FileOutput; }
                Transform(null, TransformType.DECODIFICA);
            }
            catch (Exception exc)
            {                 
                throw exc;
            }
        }

        /// <summary>
        /// The decrypted file at FileOutput exists only while it is parsed: TransformS deletes it
        /// afterwards, so the caller receives just the XElement.
        /// </summary>
        public XElement DecriptaStream(string FileInput, string FileOutput)
        {
            try
            {
                if (FileInput != null && FileInput.Length > 0) { _FileInput = FileInput; }
                if (FileOutput != null && FileOutput.Length > 0) { _FileOutput = FileOutput; }
                TransformS(null, TransformType.DECODIFICA);
                return _StreamOut;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Reads the whole file into memory, decrypts it and decodes the plaintext as UTF-8.
        /// </summary>
        public string DecriptaStringa(string FileInput)
        {
            try
            {
                if (FileInput != null && FileInput.Length > 0) { _FileInput = FileInput; }
                MemoryStream _StreamOut = TransformInStream(System.IO.File.ReadAllBytes(_FileInput), TransformType.DECODIFICA);
                return Encoding.UTF8.GetString(_StreamOut.ToArray());
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }

        /// <summary>
        /// Same as DecriptaStringa but returns the raw decrypted bytes.
        /// </summary>
        public byte[] DecriptaByteArray(string FileInput)
        {
            try
            {
                if (FileInput != null && FileInput.Length > 0) { _FileInput = FileInput; }
                MemoryStream _StreamOut = TransformInStream(File.ReadAllBytes(_FileInput), TransformType.DECODIFICA);
                return _StreamOut.ToArray();
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }

        /// <summary>
        /// Builds an encryptor or decryptor from the current key and IV. It then takes one of two
        /// branches: it transforms a non-empty input array in memory and returns the result, or it
        /// streams _FileInput into _FileOutput and returns null.
        /// </summary>
        private byte[] Transform(byte[] input, TransformType transformType)
        {
            CryptoStream _cryStream = null; //Stream criptato nel file di destinazione
            RijndaelManaged _cryAlg = null; //Tipo di codifica da applicare
            ICryptoTransform _transform = null; //Puntatore alla funzione di codifica/decodifica
            FileStream _inStream = null; //Stream del file in entrata
            FileStream _outCryStream = null; //Stream di codifica
            MemoryStream _memoryStream = null;

            try
            {
                _cryAlg = new RijndaelManaged();
                _cryAlg.Key = _Chiave;
                _cryAlg.IV = _IV;

                if (transformType == TransformType.CODIFICA)
                {
                    _transform = _cryAlg.CreateEncryptor();
                }
                else
                {
                    _transform = _cryAlg.CreateDecryptor();
                }

                // In this branch the file paths are ignored.
                if (input != null && input.Length > 0)
                {
                    _memoryStream = new MemoryStream();
                    _cryStream = new CryptoStream(_memoryStream, _transform, CryptoStreamMode.Write);
                    _cryStream.Write(input, 0, input.Length);
                    _cryStream.FlushFinalBlock();
                    return _memoryStream.ToArray();
                }

                if(_FileInput.Length > 0 && _FileOutput.Length>0)
                {
                    _inStream = new FileStream(_FileInput, FileMode.Open, FileAccess.Read);
                    // FileMode.Create overwrites any existing output file.
                    _outCryStream = new FileStream(_FileOutput, FileMode.Create, FileAccess.Write);
                    _cryStream = new CryptoStream(_outCryStream, _transform, CryptoStreamMode.Write);

                    //Leggo il file da cifrare a blocchi
                    int buffer = 4096;
                    byte[] _blocco = new byte[buffer];
                    int letti;
                    do
                    {
                        // When Read returns 0, the loop writes zero bytes and then exits, so the
                        // whole file has passed through the CryptoStream.
                        letti = _inStream.Read(_blocco, 0, buffer);
                        //Cifro il blocco appena letto ed
                        //il resto tronca da solo
                        _cryStream.Write(_blocco, 0, letti);
                    } while (letti != 0);

                    // When encrypting, this writes the last block with padding, so the output is a
                    // multiple of 16 bytes: a 4100-byte file becomes 4112 bytes. When decrypting,
                    // it checks and strips that padding, so a wrong phrase usually fails here.
                    _cryStream.FlushFinalBlock();
                }

                return null;

                

            }
            catch (CryptographicException)
            {
                 // Only cryptographic failures are replaced, and the new exception carries a fixed
                 // message; file errors such as a missing input propagate unchanged.
                 throw new CryptographicException("Errore");
            }
            finally
            {
                if (_cryAlg != null) _cryAlg.Clear();
                if (_transform != null) _transform.Dispose();
                if (_memoryStream != null) _memoryStream.Close();
                if (_outCryStream != null) _outCryStream.Close();
                if (_inStream != null) _inStream.Close();
                // Last: after a failed decryption, closing the CryptoStream throws again.
                if (_cryStream != null) _cryStream.Close();
            }
        }

        /// <summary>
        /// Works like Transform, except that after decrypting to _FileOutput it loads that file as
        /// XML into _StreamOut and then deletes it.
        /// </summary>
        private byte[] TransformS(byte[] input, TransformType transformType)
        {
            CryptoStream _cryStream = null; //Stream criptato nel file di destinazione
            RijndaelManaged _cryAlg = null; //Tipo di codifica da applicare
            ICryptoTransform _transform = null; //Puntatore alla funzione di codifica/decodifica
            FileStream _inStream = null; //Stream del file in entrata
            FileStream _outCryStream = null; //Stream di codifica
            MemoryStream _memoryStream = null;

            try
            {
                _cryAlg = new RijndaelManaged();
                _cryAlg.Key = _Chiave;
                _cryAlg.IV = _IV;

                if (transformType == TransformType.CODIFICA)
                {
                    _transform = _cryAlg.CreateEncryptor();
                }
                else
                {
                    _transform = _cryAlg.CreateDecryptor();
                }

                if (input != null && input.Length > 0)
                {
                    _memoryStream = new MemoryStream();
                    _cryStream = new CryptoStream(_memoryStream, _transform, CryptoStreamMode.Write);
                    _cryStream.Write(input, 0, input.Length);
                    _cryStream.FlushFinalBlock();
                    return _memoryStream.ToArray();
                }

                if (_FileInput.Length > 0 && _FileOutput.Length > 0)
                {
                    _inStream = new FileStream(_FileInput, FileMode.Open, FileAccess.Read);
                    _outCryStream = new FileStream(_FileOutput, FileMode.Create, FileAccess.Write);
                    _cryStream = new CryptoStream(_outCryStream, _transform, CryptoStreamMode.Write);

                    //Leggo il file da cifrare a blocchi
                    int buffer = 4096;
                    byte[] _blocco = new byte[buffer];
                    int letti;
                    do
                    {
                        letti = _inStream.Read(_blocco, 0, buffer);
                        //Cifro il blocco appena letto ed
                        //il resto tronca da solo
                        _cryStream.Write(_blocco, 0, letti);
                    } while (letti != 0);

                    _cryStream.FlushFinalBlock();
                    // The CryptoStream must be closed before the load so that every byte reaches
                    // the file and its handle is released.
                    _cryStream.Close();
                    // Throws if the decrypted content is not well-formed XML; the finally block
                    // still deletes the file.
                    _StreamOut = XElement.Load(_FileOutput);
                }

                return null;



            }
            catch (CryptographicException)
            {
                throw new CryptographicException("Errore");
            }
            finally
            {
                if (_cryAlg != null) _cryAlg.Clear();
                if (_transform != null) _transform.Dispose();
                if (_memoryStream != null) _memoryStream.Close();
                if (_outCryStream != null) _outCryStream.Close();
                if (_inStream != null) _inStream.Close();
                // This runs on success and on failure, so any file at FileOutput is removed. It
                // comes after _outCryStream is closed, so no handle of ours still holds the file.
                if(File.Exists(_FileOutput)) File.Delete(_FileOutput);
                if (_cryStream != null) _cryStream.Close();
            }
        }

        /// <summary>
        /// Decrypts or encrypts a whole byte array in memory. The returned MemoryStream is closed
        /// in the finally block, and callers only call ToArray on it, which still works on a closed
        /// MemoryStream.
        /// </summary>
        private MemoryStream TransformInStream(byte[] input, TransformType transformType)
        {
            CryptoStream _cryStream = null; //Stream criptato nel file di destinazione
            RijndaelManaged _cryAlg = null; //Tipo di codifica da applicare
            ICryptoTransform _transform = null; //Puntatore alla funzione di codifica/decodifica
            FileStream _inStream = null; //Stream del file in entrata
            MemoryStream _memoryStream = null;

            try
            {
                _cryAlg = new RijndaelManaged();
                _cryAlg.Key = _Chiave;
                _cryAlg.IV = _IV;

                if (transformType == TransformType.CODIFICA)
                {
                    _transform = _cryAlg.CreateEncryptor();
                }
                else
                {
                    _transform = _cryAlg.CreateDecryptor();
                }

                _memoryStream = new MemoryStream();
                _cryStream = new CryptoStream(_memoryStream, _transform, CryptoStreamMode.Write);
                _cryStream.Write(input, 0, input.Length);
                // Completes the padding step as in Transform; with a wrong phrase the decryption
                // failure surfaces here.
                _cryStream.FlushFinalBlock();
                return _memoryStream;
 
            }
            catch (CryptographicException)
            {
                throw new CryptographicException("Errore");
            }
            finally
            {
                if (_cryAlg != null) _cryAlg.Clear();
                if (_transform != null) _transform.Dispose();
                if (_cryStream != null) _cryStream.Close();
                if (_memoryStream != null) _memoryStream.Close();
                if (_inStream != null) _inStream.Close();
            }
        }

        /// <summary>
        /// Selects encryptor or decryptor in the three transform methods.
        /// </summary>
        private enum TransformType { CODIFICA, DECODIFICA }
    }
}
