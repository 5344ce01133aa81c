/*
 * Code-behind for a page that only loads its XAML layout; its list-files click handler has an
 * empty body.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneVio.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DownloadXmlFromSite : ContentPage
    {
        public DownloadXmlFromSite()
        {
            InitializeComponent();
        }

        public async void BtnListFile_Clicked(object sender, EventArgs e) { }
    }
}
