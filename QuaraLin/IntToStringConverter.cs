/*
 * One-way converter that shows an int as text; writing back throws, so the binding must stay
 * one-way.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace QuaraLin
{
    public class IntToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed int. ToString without arguments uses the current thread
            // culture, not the culture parameter.
            return ((int)value).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
