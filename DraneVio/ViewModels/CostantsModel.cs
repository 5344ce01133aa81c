/*
 * The saved TLC options, listed as name and value for the options page.
 */
using System.Collections.ObjectModel;
using static DraneVio.Models.SpecifiedModel;

namespace DraneVio.ViewModels
{
    public class CostantsModel
    {
        public class OpzioniSalvataggioRegolario
        {
            /// <summary>
            /// Built once for each OpzioniSalvataggioRegolario instance from the current
            /// App._TLC_DATA, so later saves leave an existing list unchanged. An unset value shows
            /// as a null Valore, and the rows follow the order Max, Min, Sleep.
            /// </summary>
            public ObservableCollection<DetailModel> ListaOpzioni { get; } = new ObservableCollection<DetailModel>
            {
                new DetailModel { Nome = "MaxDimAscii", Valore = App._TLC_DATA.LampAscii.MaxDimAscii?.ToString() },
                new DetailModel { Nome = "MinDimAscii", Valore = App._TLC_DATA.LampAscii.MinDimAscii?.ToString() },
                new DetailModel { Nome = "SleepDimAscii", Valore = App._TLC_DATA.LampAscii.SleepDimAscii?.ToString() }
            };
        }
    }
}
