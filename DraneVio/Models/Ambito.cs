/*
 * Models an area with a name, an icon and the devices it contains; a Configuration holds a list of
 * these areas.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DraneVio.Models
{
    public class Ambito : INotifyPropertyChanged
    {
        string name;
        string icona;
        List<Dispositivo> dispositivi;

        public string Name
        {
            set
            { name = value; }
        }
        public string Icona
        {
            set
            { icona = value; }
        }

        public List<Dispositivo> Dispositivi
        {
            set
            { dispositivi = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Builds PropertyChangedEventArgs from the caller's member name, which CallerMemberName
        /// supplies automatically.
        /// </summary>
        void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        => PropertyChanged(this, new PropertyChangedEventArgs(propertyName));


    }
}
