using System;
using System.Globalization;
using Xamarin.Forms;

namespace MagicCommanderLifeCounter.Core.Converters
{
    /// <summary>
    /// True gives the parameter, such as "100*", as a row or column size; false gives 0, so the
    /// row or column collapses.
    /// </summary>
    public class GridStatusToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && (bool)value)
                return new GridLengthTypeConverter().ConvertFromInvariantString((string)parameter);
            return new GridLength(0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
