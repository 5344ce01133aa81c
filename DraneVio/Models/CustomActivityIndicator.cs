/*
 * Busy indicator built from one image that, while running, repeatedly shrinks, turns half a circle
 * and grows back. Setting IsRunning to true starts a Device timer whose ticks restart the
 * animation until the cancellation source is cancelled; setting it to false cancels and resets
 * rotation and scale. The image is rebuilt whenever Parent changes, and Source writes only to the
 * current image.
 */
using System;
using Xamarin.Forms;
using DraneVio.Converters;

namespace DraneVio.Models
{
    public class CustomActivityIndicator : ContentView
    {
		private Image activityImg;
		private System.Threading.CancellationTokenSource animationCTS;

        public CustomActivityIndicator()
        {
            this.InitView();
        }

		public bool IsRunning
		{
			set
			{
				if (value)
					this.StartAnimation();
				else
					this.StopAnimation();
			}
		}

		public ImageSource Source
		{
			set
			{
				if (activityImg != null)
					activityImg.Source = value;
			}
		}

		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
			if (propertyName == "Parent")
			{
				this.InitView();
			}
		}

        private void InitView()
        {
			this.activityImg = new Image
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Color.Transparent,
				Aspect = Aspect.AspectFit
			};
			// Height and width requests follow this view's Height and Width through
			// DoubleToDoubleConverter with 1/5.0, and update as the view resizes.
			this.activityImg.SetBinding(Image.HeightRequestProperty, new Binding("Height",
				converter: new DoubleToDoubleConverter(1 / 5.0), source: this));
			this.activityImg.SetBinding(Image.WidthRequestProperty, new Binding("Width",
				converter: new DoubleToDoubleConverter(1 / 5.0), source: this));

			base.Content = this.activityImg;
        }

		/// <summary>
		/// Start the animation
		/// </summary>
		private void StartAnimation()
		{
			var cts = this.animationCTS = new System.Threading.CancellationTokenSource();
			// Returning true reschedules the tick and returning false ends it, so the timer stops
			// at the first tick after cancellation. Each tick runs one whole two-second animation.
			Device.StartTimer(TimeSpan.FromMilliseconds(2000), () =>
			{
				if (cts.IsCancellationRequested)
					return false;
				this.activityImg.Rotation = 0;
				this.activityImg.ScaleTo(1, 0);
				this.activityImg.ScaleTo(0.1);
				// ContinueWith can run off the UI thread, so the grow-back step is sent to the
				// main thread.
				this.activityImg.RotateTo(180, 1000, Easing.SinInOut).ContinueWith(r =>
				{
					if (r.IsCompleted)
					{
						Device.BeginInvokeOnMainThread(() =>
						{
							this.activityImg.ScaleTo(1, 1000);
						});
					}
				});
				return true;
			});
		}

		/// <summary>
		/// Cancel the animation 
		/// </summary>
		private void StopAnimation()
		{
			// The null check covers stopping before any start or stopping twice; the reset below
			// runs either way.
			if (this.animationCTS != null)
			{
				this.animationCTS.Cancel();
				this.animationCTS = null;
			}
			this.activityImg.Rotation = 0;
			this.activityImg.ScaleTo(1, 0);
		}
	}
}
