/*
 * Builds a device's remote-control page in code, with one grid row per button index, from the
 * device's button list passed to the constructor. Each visible button becomes a tappable panel
 * holding an icon and a label, laid over a shared background image in column 0. Buttons with a
 * nonzero Ripetizione also get a row of success and error panels beneath. Every tap handler,
 * whether main, success or error, runs on a background task. It initialises Common and hands a
 * Monitoraggio holding the button and device ids to a fresh DispositiviViewModel, first through
 * setComando and then setObservabilityStato.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.IO;
using System.Net.Http;

using MvvmHelpers;

using Acr.UserDialogs;

using DraneVio.Models;
using DraneVio.ViewModels;

namespace DraneVio.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TelecomandiPage : ContentPage
	{
		/// <summary>
		/// Leaves the grid empty; only the other constructor fills it.
		/// </summary>
		public TelecomandiPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds the button grid at construction from the device's button list.
		/// </summary>
		public TelecomandiPage(RemoteControls _bindingContext, Dispositivo dispositivo)
		{
			InitializeComponent();

			CreaGrigliaPulsanti(dispositivo);			
        }

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}

		public void CreaGrigliaPulsanti(Dispositivo dispositivo)
		{
			// Replaces the row set with nine fixed rows: row 0 is 50 units tall and rows 1 to 8
			// are 100. Buttons start at row 1, so no button is placed in row 0.
			mGrid.RowDefinitions = new RowDefinitionCollection()
			{
				new RowDefinition { Height = new GridLength(50, GridUnitType.Absolute) },
				new RowDefinition { Height = new GridLength(100, GridUnitType.Absolute) },
				new RowDefinition { Height = new GridLength(100, GridUnitType.Absolute) },
				new RowDefinition { Height = new GridLength(100, GridUnitType.Absolute) },
				new RowDefinition { Height = new GridLength(100, GridUnitType.Absolute) },
				new RowDefinition { Height = new GridLength(100, GridUnitType.Absolute) },

                new RowDefinition { Height = new GridLength(100, GridUnitType.Absolute) },
                new RowDefinition { Height = new GridLength(100, GridUnitType.Absolute) },
                new RowDefinition { Height = new GridLength(100, GridUnitType.Absolute) }
            };
				

			Int32 nPulsanti = dispositivo.Pulsante.Count;

			var convertitoreSfondo = new System.Drawing.ImageConverter();
			// Converts the base image to bytes once, and every row's background shares the
			// resulting ImageSource. Because FromStream takes a factory, each load gets a new
			// MemoryStream over the same array.
			var bytesSfondo = (byte[])convertitoreSfondo.ConvertTo(new ImagenDaControlBase(), typeof(byte[]));

			//recupero immagine di sfondo
			ImageSource imageSource = ImageSource.FromStream(() => new MemoryStream(bytesSfondo));

			#region Pulsanti telecomandi
			//costruzione pulsantiera telecomando
			for (int k = 0; k < nPulsanti; k++)
			{
				// Hidden buttons are skipped but still use up their index, so their row stays
				// empty. With buttons 0 and 2 visible and 1 hidden, panels land in rows 1 and 3
				// and row 2 is left blank at 100 units.
				if (dispositivo.Pulsante[k].Visibile == "1")
				{
					// Column is always 0, so the layout is one column wide.
					int _row = k + 1;
					int _column = 0;
					// Copies k for the tap handlers. A for loop shares one k across iterations, so
					// lambdas reading k would all see its final value, nPulsanti, which is past
					// the end of the list.
					int indicePulsante = k;

					// ClassId carries the button id as text on the panel that owns the tap
					// recognizer.
					StackLayout wrapPanel = new StackLayout
					{
						ClassId = dispositivo.Pulsante[k].IdPulsante.ToString(),
						BackgroundColor = Color.Transparent,

						Orientation = StackOrientation.Vertical,
					};

					var wpTG = new TapGestureRecognizer();

                    // The handler body runs on a thread-pool task, so the UI thread does not wait
                    // on Common.init or the view model calls. A new view model is created on each
                    // tap.
                    wpTG.Tapped += delegate (object sender, EventArgs e) {
						Task.Run(() => {

							new Common().init();

							DispositiviViewModel dispositiviViewModel = new DispositiviViewModel();

							Monitoraggio monitoraggio = new Monitoraggio();

							// Only the button id and device id are filled in.
							monitoraggio.IdPulsante = dispositivo.Pulsante[indicePulsante].IdPulsante;
							monitoraggio.IdDispositivo = dispositivo.IdDispositivo;

							dispositiviViewModel.setComando(monitoraggio);
							dispositiviViewModel.setObservabilityStato(monitoraggio);       //ripristino visibilità pulsanti              
						});
					};

					wrapPanel.GestureRecognizers.Add(wpTG);
					// A disabled button (Abilitata 0) is made input-transparent, so taps pass
					// through and the recognizer never fires. The panel is still drawn.
					if (dispositivo.Pulsante[k].Abilitata == 0)
						wrapPanel.InputTransparent = true;

					//testo & icone pulsanti
					var textoTasto = "...";
                    // A null Testo falls back to the "..." placeholder.
                    if (dispositivo.Pulsante[k].Testo != null)
                        textoTasto = dispositivo.Pulsante[k].Testo.ToString();

                    //descrizione visuale pulsante
                    var convertitoreTasto = new System.Drawing.ImageConverter();
					// The not-found image is converted first and kept only when Icona is null;
					// otherwise the icon's bytes replace it.
					byte[] bytesTasto = (byte[])convertitoreTasto.ConvertTo(global::DraneVio.Properties.Resources.imageNotFound, typeof(byte[]));

					if (dispositivo.Pulsante[k].Icona != null)
						bytesTasto = (byte[])convertitoreTasto.ConvertTo(dispositivo.Pulsante[k].Icona, typeof(byte[]));

					ImageSource _imageSourceB = ImageSource.FromStream(() => new System.IO.MemoryStream(bytesTasto));

					// Serves only as a holder: its Text, TextColor and FontFamily are copied into
					// the label inside stackB, and this label itself is never added to the page.
					var textoTastoLbl = new Label
					{
						FontSize   = 12,
						Text       = textoTasto,
						TextColor  = Color.Black,
						FontFamily = "Consolas",
						Style      = new Style(typeof(Label))
					};

					// Input-transparent, so taps on the icon or caption fall through to wrapPanel,
					// whose recognizer handles them.
					var stackB = new StackLayout
					{
						VerticalOptions = LayoutOptions.StartAndExpand,
						HorizontalOptions = LayoutOptions.StartAndExpand,
						Orientation = StackOrientation.Vertical,
						InputTransparent = true,
						Children = {
						new Image
						{
							VerticalOptions = LayoutOptions.Start,
							HorizontalOptions = LayoutOptions.Center,

							Source = _imageSourceB,

							WidthRequest = 64,
							HeightRequest = 100,
							MinimumHeightRequest = 100,
							MinimumWidthRequest = 64,

							BackgroundColor = Color.WhiteSmoke

						},
						new Label
						{
							VerticalOptions = LayoutOptions.End,

							Text = textoTastoLbl.Text,
							TextColor = textoTastoLbl.TextColor,
							FontFamily = textoTastoLbl.FontFamily,
							InputTransparent = true,

							WidthRequest = 64,
							HeightRequest = 30,
							MinimumHeightRequest = 30,
							MinimumWidthRequest = 64,

							BackgroundColor = Color.WhiteSmoke
						}

						}
					};
					wrapPanel.Children.Add(stackB);

					#region grafica bottoni telecomando

					// This value of 10 is used below as a height request for the background image
					// and row in the single layout. The outer check already requires Visibile "1",
					// so the branch depends only on Ripetizione: 0 gives a single panel, and any
					// other value adds the success and error row.
					int altezzaTelecomando = 10;
					//pir senza ripetizione
					if ((dispositivo.Pulsante[k].Ripetizione == 0) && (dispositivo.Pulsante[k].Visibile == "1"))
					{
						//tasto generico
						//tabella
						StackLayout _tableTelecomandoGenerico = new StackLayout
						{
							WidthRequest = this.Width,
                        };

						//immagine di sfondo
						var _tableTelecomandoGenericoImagine = new Image
						{
							Source = imageSource,

							WidthRequest = wrapPanel.Width,
							HeightRequest = altezzaTelecomando,
							MinimumHeightRequest = altezzaTelecomando,
							MinimumWidthRequest = wrapPanel.Width,

							BackgroundColor = Color.CornflowerBlue
						};

						//riga generica
						StackLayout _tableRow = new StackLayout
						{
							HeightRequest = altezzaTelecomando,

							BackgroundColor = Color.CornflowerBlue
						};

						_tableRow.Children.Add(wrapPanel);

						_tableTelecomandoGenerico.Children.Add(_tableRow);

						// Right-to-left flow set on the outer stack is inherited by its children
						// unless they set their own.
						_tableTelecomandoGenerico.FlowDirection = FlowDirection.RightToLeft;

						_tableTelecomandoGenerico.BackgroundColor = Color.CornflowerBlue;

						// The background image is added before the stack in the same cell, so the
						// stack is drawn over it.
						mGrid.Children.Add(_tableTelecomandoGenericoImagine, _column, _row);
						mGrid.Children.Add(_tableTelecomandoGenerico, _column, _row);
					}
					//pir con uno, due, tre pulsanti di ripetizione (mini: success fail)
					else if ((dispositivo.Pulsante[k].Ripetizione != 0) && (dispositivo.Pulsante[k].Visibile == "1"))
					{
						//tabella
						StackLayout _tableTelecomandoGenerico = new StackLayout();
                        // Same structure as the single layout, but the background image has a
                        // 50-unit minimum and there are two 50-unit rows: the button row and,
                        // below it, the success and error row. Together they fill the 100-unit
                        // grid row.
                        _tableTelecomandoGenerico.WidthRequest = this.Width;

                        //immagine di sfondo
                        var _tableTelecomandoGenericoImagine = new Image();
						_tableTelecomandoGenericoImagine.Source = imageSource;

						_tableTelecomandoGenericoImagine.WidthRequest = wrapPanel.Width;
						_tableTelecomandoGenericoImagine.HeightRequest = altezzaTelecomando;
						_tableTelecomandoGenericoImagine.MinimumHeightRequest = 50;
						_tableTelecomandoGenericoImagine.MinimumWidthRequest = wrapPanel.Width;

						_tableTelecomandoGenericoImagine.BackgroundColor = Color.CornflowerBlue;

						//riga generica
						StackLayout _tableRow = new StackLayout();
						_tableRow.HeightRequest = 50;
						_tableRow.BackgroundColor = Color.CornflowerBlue;

						//riga dei pulsanti sotto
						StackLayout _tableRowForReplayBtn = new StackLayout();
						_tableRowForReplayBtn.HeightRequest = 50;
						_tableRowForReplayBtn.BackgroundColor = Color.CornflowerBlue;

						_tableRow.Children.Add(wrapPanel);

						#region tabella per ripetere (solo successo)
						// Three equal star columns in one 30-unit row. Success goes in column 0
						// and error in column 2, leaving the middle column empty.
						Grid replyGrid = new Grid
						{
							ColumnDefinitions =
							{
								new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
								new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
								new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
							},
							RowDefinitions =
							{
								new RowDefinition {Height = new GridLength(30, GridUnitType.Absolute)},
							}
						};

						var _sxSucceso = new StackLayout
						{
							BackgroundColor = Color.Transparent,
							Orientation = StackOrientation.Vertical,
						};

						var _wpCenterMiniGridSuccess = new TapGestureRecognizer();

						// Builds the same Monitoraggio and makes the same two calls as the main
						// button's handler.
						_wpCenterMiniGridSuccess.Tapped += delegate (object sender, EventArgs e)
						{
							Task.Run(() =>
							{

								new Common().init();

								DispositiviViewModel dispositiviViewModel = new DispositiviViewModel();

								Monitoraggio monitoraggio = new Monitoraggio();

								monitoraggio.IdPulsante = dispositivo.Pulsante[indicePulsante].IdPulsante;
								monitoraggio.IdDispositivo = dispositivo.IdDispositivo;

								dispositiviViewModel.setComando(monitoraggio);
								dispositiviViewModel.setObservabilityStato(monitoraggio);       //ripristino visibilità pulsanti              
							});
						};
						_sxSucceso.GestureRecognizers.Add(_wpCenterMiniGridSuccess);
						// The disabled check applies to the success panel too.
						if (dispositivo.Pulsante[k].Abilitata == 0)
							_sxSucceso.InputTransparent = true;

						var convertitoreFrecciaSu = new System.Drawing.ImageConverter();
						// The arrow resource is converted again for each repeating button rather
						// than shared across rows.
						byte[] ripetizioneArrowUpImage = (byte[])convertitoreFrecciaSu.ConvertTo(global::DraneVio.Properties.Resources.orionarrowup, typeof(byte[]));
						ImageSource imageRipetizioneArrowUp = ImageSource.FromStream(() => new System.IO.MemoryStream(ripetizioneArrowUpImage));

						_sxSucceso.Children.Add(new Image
						{
							Aspect = Aspect.Fill,
							Source = imageRipetizioneArrowUp,

                            WidthRequest = 64,
							HeightRequest = 30,
							MinimumHeightRequest = 30,
							MinimumWidthRequest = 64
						});

						var sxLabelSuccess = new Label
						{
							Text = "SUCCESSO",
							VerticalOptions = LayoutOptions.End,
							HorizontalOptions = LayoutOptions.Start,

							FontFamily = "Consolas",
							FontSize = 10,
							TextTransform = TextTransform.Uppercase,
							TextColor = Color.Black,
							InputTransparent = true,

							WidthRequest = 64,
							HeightRequest = 20,
							MinimumHeightRequest = 20,
							MinimumWidthRequest = 64,

							BackgroundColor = Color.WhiteSmoke
						};
						_sxSucceso.Children.Add(sxLabelSuccess);

						//add pos0
						replyGrid.Children.Add(_sxSucceso, 0, 0);                                         //posizione da sinistra (colonna, riga)
						#endregion

						var _wpMiniGrid = new StackLayout
						{
							BackgroundColor = Color.Transparent,

							Orientation = StackOrientation.Vertical,
						};

						//add pos3
						var _dxFail = new StackLayout
						{
							BackgroundColor = Color.Transparent,

							Orientation = StackOrientation.Vertical,
						};

						var _xWrapPanelDFail = new TapGestureRecognizer();

						_xWrapPanelDFail.Tapped += delegate (object sender, EventArgs e)
						{
							Task.Run(() =>
							{

								new Common().init();

								DispositiviViewModel dispositiviViewModel = new DispositiviViewModel();

								Monitoraggio monitoraggio = new Monitoraggio();

								monitoraggio.IdPulsante = dispositivo.Pulsante[indicePulsante].IdPulsante;
								monitoraggio.IdDispositivo = dispositivo.IdDispositivo;

								dispositiviViewModel.setComando(monitoraggio);
								dispositiviViewModel.setObservabilityStato(monitoraggio);       //ripristino visibilità pulsanti              
							});
						};
						_dxFail.GestureRecognizers.Add(_xWrapPanelDFail);
						if (dispositivo.Pulsante[k].Abilitata == 0)
							_dxFail.InputTransparent = true;

						var convertitoreFrecciaGiu = new System.Drawing.ImageConverter();
						byte[] _ripetizioneArrowDownImage = (byte[])convertitoreFrecciaGiu.ConvertTo(global::DraneVio.Properties.Resources.orionarrowdown, typeof(byte[]));
						ImageSource imageRipetizioneArrowDown = ImageSource.FromStream(() => new System.IO.MemoryStream(_ripetizioneArrowDownImage));

						// Unlike the success arrow, this image is input-transparent and has a
						// transparent background.
						_dxFail.Children.Add(new Image
						{
							Aspect = Aspect.Fill,
							Source = imageRipetizioneArrowDown,

                            WidthRequest = 64,
							HeightRequest = 30,
							MinimumHeightRequest = 30,
							MinimumWidthRequest = 64,

							InputTransparent = true,
							IsOpaque = false,

							BackgroundColor = Color.Transparent
						});

						var dxLabelFail = new Label
						{
							Text = "ERRORE",
							VerticalOptions = LayoutOptions.End,
							HorizontalOptions = LayoutOptions.End,

							FontFamily = "Consolas",
							FontSize = 10,
							TextTransform = TextTransform.Uppercase,
							TextColor = Color.Black,
							InputTransparent = true,

							WidthRequest = 64,
							HeightRequest = 20,
							MinimumHeightRequest = 20,
							MinimumWidthRequest = 64,

							BackgroundColor = Color.WhiteSmoke
						};
						_dxFail.Children.Add(dxLabelFail);
						replyGrid.Children.Add(_dxFail, 2, 0);

						//callable element
						_wpMiniGrid.Children.Add(replyGrid);
						// replyGrid sits inside _wpMiniGrid, which fills the 50-unit row below the
						// button row.
						_tableRowForReplayBtn.Children.Add(_wpMiniGrid);

						_tableTelecomandoGenerico.FlowDirection = FlowDirection.RightToLeft;

						// Adding order sets vertical order: the button row goes above and the
						// success and error row below.
						_tableTelecomandoGenerico.Children.Add(_tableRow);                                         //verticale
						_tableTelecomandoGenerico.Children.Add(_tableRowForReplayBtn);                                     //verticale in ripetizione

						_tableTelecomandoGenerico.BackgroundColor = Color.CornflowerBlue;

						// As in the single layout, the background goes in first so the stack
						// covers it in the same cell.
						mGrid.Children.Add(_tableTelecomandoGenericoImagine, _column, _row);
						mGrid.Children.Add(_tableTelecomandoGenerico, _column, _row);

					}

					#endregion               
				}

			}
			#endregion
		}
	}
}
