/*
 * Abstract base that gives subclasses a PropertyChanged event and one protected way to raise it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DraneVio.ViewModels
{
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the calling member's name when no argument is passed.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
