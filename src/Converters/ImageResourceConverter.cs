/*
 * One-way binding converter from a resource name to an ImageSource loaded from this assembly's
 * embedded resources.
 */
using System;
using System.Globalization;
using System.Reflection;
using Xamarin.Forms;

namespace MagicCommanderLifeCounter.Core.Converters
{
    /// <summary>
    /// Turns an embedded resource name of this assembly into an image.
    /// </summary>
    public class ImageResourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value gives no image; a value that is not a string throws on the cast.
            return value == null ? null : ImageSource.FromResource((string)value, typeof(ImageResourceConverter).GetTypeInfo().Assembly);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
