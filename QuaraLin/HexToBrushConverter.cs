/*
 * Parses a color string such as "#FF0000" with Color.Parse and wraps it in a SolidColorBrush. A
 * non-string value, including null, gives null, and text Color.Parse cannot read makes it throw.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;

namespace QuaraLin
{
    public class HexToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is string hex ? new SolidColorBrush(Color.Parse(hex)) : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
