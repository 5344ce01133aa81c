/*
 * Backs a list page built from a Configuration. It holds a collection of ListModel options, a page
 * title and background image values, exposed through write-only properties, with change notices
 * going through the class's own PropertyChanged event.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using static DraneVio.Models.SpecifiedModel;
using Xamarin.Forms;
using DraneVio.Models;
using DraneVio.Services;
using System.Security.Cryptography;
using Xamarin.Essentials;

namespace DraneVio.ViewModels
{
    public class ListPageViewModel : INotifyPropertyChanged
    {
        #region Dichiarazioni proprietà INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        private ObservableCollection<ListModel> _listaOpzioni;

        private string _pageTitle;

        private ImageSource _imgSfondo;

        /// <summary>
        /// Each view model class keeps its own static logger, shared by all of that class's
        /// instances.
        /// </summary>
        public static ILogger logger = DependencyService.Get<ILogger>();

        /// <summary>
        /// A public field that differs from BackgroundImage only by case, which C# treats as a
        /// separate member.
        /// </summary>
        public Xamarin.Forms.ImageSource backgroundImage;

        
        public void OnPropertyChanged(string name)
        {
        }

        public ObservableCollection<ListModel> ListaOpzioni
        {
            set
            {
            }
        }

        /// <summary>
        /// A private property whose name differs from imgSfondoItemView only by a leading
        /// underscore, and which takes a string rather than an ImageSource.
        /// </summary>
        private string _imgSfondoItemView
        {
            set
            {
            }
        }

        public ImageSource imgSfondoItemView
        {
            set
            {
            }
        }

        public Xamarin.Forms.ImageSource BackgroundImage
        {
            set { }
        }
        public ListPageViewModel(Configuration config)
        {
        }
    }
}
