/*
 * Holds one device command: its name and text, the number of movements and repetitions,
 * per-movement labels, codes and seconds before stopping, a row and column, a scope, two icons and
 * a background colour. Counts, seconds and grid positions are kept as plain strings or string
 * lists with no parsing or checks, so callers must convert them and cope with null or non-numeric
 * values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;
using System.Runtime.CompilerServices;

namespace DraneVio.Models
{
    public class Comando : INotifyPropertyChanged
    {
        #region Proprietà
        #region Backing field
        private string _name;
        private string _testo;
        private string _nrMovimenti;
        private string _ripetizioni;
        private List<string> _secondiPrimaStop;
        private List<string> _etichettaMovimento;
        private List<string> _codice;
        private string _colonna;
        private string _riga;
        private string _ambito;
        private string _icona;
        private string _iconaBlack;
        #endregion
        public string Name { get; set; }
        public string Testo { get; set; }
        public string NrMovimenti { get; set; }
        public string Ripetizioni { get; set; }
        public List<string> SecondiPrimaStop { get; set; }
        public List<string> EtichettaMovimento { get; set; }
        public List<string> Codice { get; set; }
        /// <summary>
        /// Colonna and Riga are strings, so any layout that places the command by them must parse
        /// them first.
        /// </summary>
        public string Colonna { get; set; }
        public string Riga { get; set; }
        public string AMBITO { get; set; }
        public string Icona { get; set; }
        public string IconaBlack { get; set; }
        public Xamarin.Forms.Color coloreSfondo { get; set; }
        #endregion

        #region INotify implementation
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no argument, CallerMemberName fills in the calling member's name, so a call from
        /// inside the Testo setter would report "Testo".
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
