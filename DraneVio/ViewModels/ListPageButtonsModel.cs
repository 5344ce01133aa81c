/*
 * Holds the state for one device's button page: a device given to the constructor, a collection of
 * DetailButton items, a nullable integer and a Command for sending an XML file. These are exposed
 * through write-only properties and a read-only command, with change notices going through the
 * class's own PropertyChanged event.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DraneVio.Models;
using static DraneVio.Models.SpecifiedModel;
using DraneVio.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraneVio.ViewModels
{
    public class ListPageButtonsModel : INotifyPropertyChanged
    {
        #region Dichiarazioni proprietà INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Takes the property name explicitly, since there is no CallerMemberName default here.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
        }

        #endregion

        #region Dichiarazione private

        private string _itemButtonQueryCommand;
        readonly Command _sendXmlFileCommand;
        private int? _integerValue;
        /// <summary>
        /// Static, so it is resolved from DependencyService once per type and shared by every
        /// instance.
        /// </summary>
        public static ILogger logger = DependencyService.Get<ILogger>();
        #endregion
        public string testoBtnIP { set { } }

        private ObservableCollection<DetailButton> _elencoBottoni;
        
        public ListPageButtonsModel(Dispositivo dispositivo)
        {
        }
        public Command GoToSendXmlFile => _sendXmlFileCommand;

        /// <summary>
        /// Takes text while its backing field is an int?, so null can stand for no value.
        /// </summary>
        public string IntegerValue
        {
            set
            {
            }
        }

        public ObservableCollection<DetailButton> ElencoBottoni
        {
            set
            {
            }
        }
    }
}
