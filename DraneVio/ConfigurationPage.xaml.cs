/*
 * Code-behind for the configuration page. It loads its XAML, can bind a shared MainViewModel, and
 * on each size allocation makes the first-project label as tall as it is wide.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneVio.ViewModels;
using Xamarin.Essentials;


namespace DraneVio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfigurationPage : ContentPage
    {
        public ConfigurationPage()
        {
            InitializeComponent();
        }

        public ConfigurationPage(MainViewModel mainViewModel)
        {
            InitializeComponent();
            this.BindingContext = mainViewModel;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                // This is skipped until the label has a positive width from a layout pass.
                if (lblFirstProject.Width>0)
                { lblFirstProject.HeightRequest = lblFirstProject.Width; }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            base.OnSizeAllocated(width, height);
        }
    }
}
