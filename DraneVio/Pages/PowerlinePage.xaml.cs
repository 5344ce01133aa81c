/*
 * List page for unit options. The parameterless constructor binds a new
 * CostantsModel.OpzioniSalvataggioRegolario, while the other binds a ListPageDetailModel supplied
 * by the caller. Tapping a row shows that item's name and value in an alert and then clears the
 * list's selection. Construction errors are shown to the user as a notification with the message
 * and inner exception instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.Collections.ObjectModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneVio.ViewModels;
using static DraneVio.Models.SpecifiedModel;

namespace DraneVio.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PowerlinePage : ContentPage
    {
        /// <summary>
        /// Private and write-only: assigning a collection replaces the list view's items directly.
        /// </summary>
        ObservableCollection<DetailModel> ListaOpzioni { set => this.lvElenco.ItemsSource = value; }

        public PowerlinePage()
        {
            try
            {
                this.InitializeComponent();

                this.BindingContext = new CostantsModel.OpzioniSalvataggioRegolario();
            }
            catch (Exception ex)
            {
                App.ShowNotificationWithTimeSpan("Inizializzazione Fallita", $"Si è verificato un errore durante il caricamento della pagina {Environment.NewLine} Error: {ex.Message} {Environment.NewLine} InnerException: {ex.InnerException}", 5);

            }
        }

        public PowerlinePage(ListPageDetailModel _BindingContext)
        {
            try
            {
                this.InitializeComponent();

                this.BindingContext = _BindingContext;
            }
            catch (Exception ex)
            {
                App.ShowNotificationWithTimeSpan("Inizializzazione Fallita", $"Si è verificato un errore durante il caricamento della pagina {Environment.NewLine} Error: {ex.Message} {Environment.NewLine} InnerException: {ex.InnerException}", 5);

            }
        }

        #region "EVENTI DELLA DETAILPAGE"

        /// <summary>
        /// e.Item is cast to DetailModel, so a tapped item of another type throws, and the error is
        /// only written to debug output. The selection is cleared outside the try, after the
        /// awaited alert, whether or not the alert succeeded.
        /// </summary>
        private async void ElementoSelezionato(object sender, ItemTappedEventArgs e)
        {
            //impongo di non utilizzare il selezionato che mi permetterà di tenere selezionato in modo permanente il dettaglio premuto.
            try
            {
                DetailModel s = (DetailModel)e.Item;

                await App.ShowAlert($"{s.Nome}-{s.Valore}");
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
            (sender as ListView).SelectedItem = null;
        }
        public void PressedBtnSx(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This handler only clears the selection, so a tap leaves no highlighted row and triggers
        /// nothing else.
        /// </summary>
        public void OnDetailSelected(object sender, ItemTappedEventArgs e)
        {
            (sender as ListView).SelectedItem = null;
        }

        #endregion

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override void OnAppearing()
        {
        }

    }
}
