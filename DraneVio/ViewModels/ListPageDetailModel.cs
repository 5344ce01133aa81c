/*
 * Backs an option detail page built from an Ambito. It holds a collection of DetailModel options
 * and a page title, and raises change notices through its own PropertyChanged event.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DraneVio.Models;
using static DraneVio.Models.SpecifiedModel;
using DraneVio.Services;
using Xamarin.Forms;

namespace DraneVio.ViewModels
{
    public class ListPageDetailModel : INotifyPropertyChanged
    {
        #region Dichiarazioni proprietà INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
        }

        #endregion
        public static ILogger logger = DependencyService.Get<ILogger>();

        private ObservableCollection<DetailModel> _listaOpzioni;

        public ObservableCollection<DetailModel> ListaOpzioni
        {
            set
            {
            }
        }

        /// <summary>
        /// Write-only, so a binding can push a title in but cannot read one back.
        /// </summary>
        public string titlePowerlinePage
        {
            set
            {
            }
        }

        private string _pageTitle;

        /// <summary>
        /// A public field rather than a property, so Xamarin.Forms bindings, which read properties,
        /// do not see it.
        /// </summary>
        public string testoBtn;
        public ListPageDetailModel(Ambito nomeAmbito)
        {
        }
    }
}
