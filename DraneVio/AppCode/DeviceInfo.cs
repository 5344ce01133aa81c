/*
 * Keeps the screen width and height in one static instance, built once by the static constructor;
 * SetSize overwrites both values on every call.
 */
namespace DraneVio.AppCode
{
    public class DeviceInfo
    {
        protected static DeviceInfo _instance;
        private double width;
        private double height;

        static DeviceInfo()
        {
            _instance = new DeviceInfo();
        }

        /// <summary>
        /// A protected constructor lets subclasses build instances but stops other code from making
        /// new ones.
        /// </summary>
        protected DeviceInfo() { }

        /// <summary>
        /// Altezza e larghezza dello schermo
        /// </summary>
        public static void SetSize(double width, double height)
        {
            _instance.width = width;
            _instance.height = height;
        }
    }
}
