/*
 * Code-behind for the home page. It loads the XAML layout and can bind it to a shared
 * MainViewModel. Write-only properties let other code set the title, enable two image buttons and
 * swap the images of two others. Its buttons open the configuration, remote-control and saved
 * options pages. On every size allocation it keeps a fixed set of image buttons
 * square by setting each one's requested height to its current width.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneVio.ViewModels;
using DraneVio.Pages;
using System.Diagnostics;

namespace DraneVio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        public string titleHomePage {
            set {
                this.Title = value;
            }
        }

        public MainPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, true);
        }

        /// <summary>
        /// The view model is assigned after InitializeComponent, once the XAML elements exist, so
        /// their bindings resolve against it.
        /// </summary>
        public MainPage(MainViewModel mainViewModel)
        {
            InitializeComponent();
            this.BindingContext = mainViewModel;
            NavigationPage.SetHasNavigationBar(this, true);
        }

        /// <summary>
        /// These properties have setters only: callers push state into the named XAML controls, and
        /// current values must be read from the controls themselves.
        /// </summary>
        public bool ImgBtnCommandsPageIsEnabled {
            set { this.imgBtnCommands.IsEnabled = value; }
        }

        public bool ImgBtnEnvirovmentPageIsEnabled
        {
            set { this.imgBtnEnvirovment.IsEnabled = value; }
        }

        public ImageSource ImageSourceRemoteControl {
            set
            {
                this.imgBtnRemoteControl.Source = value;
            }
        }

        public ImageSource ImageSourceVoiceControl
        {
            set
            {
                this.imgBtnVoiceControl.Source = value;
            }
        }

        async void ImgBtnCommands_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ConfigurationPage((MainViewModel)BindingContext));
        }

        async void ImgBtnRemoteControl_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new TelecomandiPage(new RemoteControls(), Configurazioni.myDispositivo));
        }

        async void ImgBtnEnvirovment_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new PowerlinePage());
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                // Width is not positive until a control has been laid out, so buttons without a
                // size yet are skipped. A button 80 units wide gets a HeightRequest of 80.
                if (imgBtnLampColor.Width > 0)
                { imgBtnLampColor.HeightRequest = imgBtnLampColor.Width; }

                if (imgBtnLampOn.Width > 0)
                { imgBtnLampOn.HeightRequest = imgBtnLampOn.Width; }
                if (imgBtnLampOff.Width > 0)
                { imgBtnLampOff.HeightRequest = imgBtnLampOff.Width; }

                if (imgBtnRemoteControl.Width > 0)
                { imgBtnRemoteControl.HeightRequest = imgBtnRemoteControl.Width; }

                if (imgBtnVariableSignReset.Width > 0)
                { imgBtnVariableSignReset.HeightRequest = imgBtnVariableSignReset.Width; }

                if (imgBtnVariableSignMessages.Width > 0)
                { imgBtnVariableSignMessages.HeightRequest = imgBtnVariableSignMessages.Width; }

                if (imgBtnVoiceControl.Width > 0)
                { imgBtnVoiceControl.HeightRequest = imgBtnVoiceControl.Width; }


                if (imgBtnStatusVariableSignMessage.Width > 0)
                { imgBtnStatusVariableSignMessage.HeightRequest = imgBtnStatusVariableSignMessage.Width; }

            }
            catch (Exception ex)
            {
                // A failure is only written to debug output, and the base layout below still runs.
                Debug.WriteLine(ex);
            }


            base.OnSizeAllocated(width, height);
        }

    }
}
