/*
 * Supplies the app's embedded pictures as Xamarin.Forms ImageSource values built from base64
 * strings held in static fields. Every getter decodes its string with Convert.FromBase64String
 * each time it is read and wraps the bytes in a stream factory, so each read returns a new
 * ImageSource. A field that is null when read makes its getter throw ArgumentNullException, and
 * malformed text throws FormatException.
 */
using DraneVio.Models;
using System;
using System.IO;
using Xamarin.Forms;

namespace DraneVio
{
    public static class GraphicUtility
    {
        #region Variables

        /// <summary>
        /// This field is public, so other code can replace its base64 text directly. All the other
        /// fields can only change inside this class.
        /// </summary>
        public static string _backgroundPImage;
        private static string _backgroundLImage;

        private static string _accessDenied;
        private static string _base64Microfono;

        private static string _base64QrCodeScanner;
        private static string _base64Sync;
        private static string _base64SyncDisabled;
        private static string _base64RemoteController;
        private static string _base64RemoteControllerUnavailable;
        private static string _base64Voice;
        private static string _base64VoiceUnavailable;
        private static string _base64IpCamera;
        private static string _base64IpCameraUnavaible;
        private static string _clienteDravonix;

        private static string _imgNonAvailableBase64;
        private static string _imgExit;
        private static string _imgGo;
        private static string _selectFile;
        private static string _imgMailBanner;
        private static string _imgMailImage;
        #endregion

        public static ImageSource imageSourceMicrofono
        {
            get
            {
                // Decoding happens in the getter, before the ImageSource exists. Bad base64
                // therefore fails at the property read, not later when the image is drawn.
                var bytes = Convert.FromBase64String(_base64Microfono);
                // The lambda captures the decoded array and opens a new MemoryStream each time
                // Forms asks for one. The same source can then be loaded more than once without
                // reusing a stream that has already been read.
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        #region Getters for used images

        // MENU
        public static ImageSource imageSourceScanner
        {
            // Same pattern as imageSourceMicrofono: decode on read, with a new stream for each
            // load.
            get
            {
                var bytes = Convert.FromBase64String(_base64QrCodeScanner);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        public static ImageSource imageSourceSync
        {
            get
            {
                var bytes = Convert.FromBase64String(_base64Sync);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        public static ImageSource imageSourceRemoteController
        {
            get
            {
                var bytes = Convert.FromBase64String(_base64RemoteController);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        /// <summary>
        /// Normal and disabled or unavailable images come from separate fields. A screen changes
        /// its picture by reading the other property, and no state here changes.
        /// </summary>
        public static ImageSource imageSourceSyncDisabled
        {
            get
            {
                var bytes = Convert.FromBase64String(_base64SyncDisabled);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        public static ImageSource imageSourceVoice
        {
            get
            {
                var bytes = Convert.FromBase64String(_base64Voice);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        public static ImageSource imageSourceIpCamera
        {
            get
            {
                var bytes = Convert.FromBase64String(_base64IpCamera);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        public static ImageSource imageSourceIpCameraUnavailable
        {
            get
            {
                var bytes = Convert.FromBase64String(_base64IpCameraUnavaible);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        public static ImageSource imageClienteDravonix
        {
            get
            {
                var bytes = Convert.FromBase64String(_clienteDravonix);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        public static ImageSource imgNonAvailableBase64
        {
            get
            {
                // Despite the Base64 in its name, this property returns a decoded ImageSource, not
                // base64 text.
                var bytes = Convert.FromBase64String(_imgNonAvailableBase64);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        public static ImageSource imageSourceVoiceUnavailable
        {
            get
            {
                var bytes = Convert.FromBase64String(_base64VoiceUnavailable);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        public static ImageSource imageSourceRemoteControllerUnavailable
        {
            get
            {
                var bytes = Convert.FromBase64String(_base64RemoteControllerUnavailable);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        // MENU BACKGROUND
        public static ImageSource BackgroundPImage
        {
            get
            {
                // Large backgrounds are decoded again on every read. A caller that keeps the
                // returned ImageSource avoids decoding the same picture twice.
                var bytes = Convert.FromBase64String(_backgroundPImage);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        // MENU BACKGROUND
        public static ImageSource BackgroundLImage
        {
            get
            {
                var bytes = Convert.FromBase64String(_backgroundLImage);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        // MENU BACKGROUND
        public static ImageSource mailBanner
        {
            get
            {
                // The decoded byte array stays alive as long as the returned ImageSource does,
                // because its stream factory holds the array.
                var bytes = Convert.FromBase64String(_imgMailBanner);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }


        // MENU BACKGROUND
        public static ImageSource mailImage
        {
            get
            {
                var bytes = Convert.FromBase64String(_imgMailImage);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        // MENU IMAGES
        public static ImageSource ExitLImage
        {
            get
            {
                var bytes = Convert.FromBase64String(_imgExit);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        public static ImageSource imgGo
        {
            get
            {
                var bytes = Convert.FromBase64String(_imgGo);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        // MENU IMAGES
        public static ImageSource imageSelectFile
        {
            get
            {
                // Each read allocates both a new byte array and a new ImageSource, so reading this
                // property for many list items repeats that work each time.
                var bytes = Convert.FromBase64String(_selectFile);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        // MENU IMAGES
        public static ImageSource accessDenied
        {
            get
            {
                // A new image needs a base64 field plus a getter that decodes it in this same way.
                var bytes = Convert.FromBase64String(_accessDenied);
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }
        }

        #endregion Getters for used images
    }
}
