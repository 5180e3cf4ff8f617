/*
 * Binding converter that picks one of two objects of type T from a bool; a view sets TrueObject
 * and FalseObject, and converting back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MagicCommanderLifeCounter.Core.Converters
{
    /// <summary>
    /// Gives TrueObject for true and FalseObject for anything else.
    /// </summary>
    public class BooleanToObjectConverter<T> : IValueConverter
    {
        public T TrueObject { get; set; }

        public T FalseObject { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, a non-bool and false all give FalseObject; with neither object set, both cases
            // give default(T).
            return value is bool && (bool)value ? TrueObject : FalseObject;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
