/*
 * Two mirror-image converters between integers and booleans: a value above zero reads as true, and
 * true is written as 1, false as 0.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace QuaraLin
{
    public class IntToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToInt32 accepts any convertible number or numeric string, and null becomes
            // 0. Zero and negatives both give false, so -3 maps to false.
            if (System.Convert.ToInt32(value) > 0) return true;
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((bool)value) return 1;
            return 0;
        }
    }

    public class BoolToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((bool)value) return 1;
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Same rule as above, so writing back 0 or -3 yields false.
            if (System.Convert.ToInt32(value) > 0) return true;
            return false;
        }
    }
}
