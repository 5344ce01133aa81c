/*
 * Multiplies a bound double by the factor given to the constructor.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace DraneVio.Converters
{
    public class DoubleToDoubleConverter : IValueConverter
    {
        private readonly double fattore;

        public DoubleToDoubleConverter(double fattore)
        {
            this.fattore = fattore;
        }

        /// <summary>
        /// The cast needs a boxed double; with factor 0.5, 200 becomes 100.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (double)value * fattore;

        /// <summary>
        /// Division by a factor of 0 gives infinity or NaN, not an exception.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => (double)value / fattore;
    }
}
