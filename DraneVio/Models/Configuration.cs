/*
 * Holds a client identifier and its list of areas; both properties only accept values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DraneVio.Models
{
    public class Configuration : INotifyPropertyChanged
    {
        List<Ambito> ambiti;
        string idCliente;

        public List<Ambito> Ambiti { set => ambiti = value; }
        public string IDCliente { set => idCliente = value; }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the calling member's name, which CallerMemberName fills in
        /// when no name is passed.
        /// </summary>
        void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        => PropertyChanged(this, new PropertyChangedEventArgs(propertyName));



    }
}
