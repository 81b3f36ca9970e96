using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace QuaraLin
{
    public class DebugConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value is the source value
            return (int)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value is the new value of the target
            return (int)value;
        }
    }
}
