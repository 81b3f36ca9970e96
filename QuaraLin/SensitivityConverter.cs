/*
 * Converters between stored integer settings and what the UI shows. Sensitivity goes through the
 * Map extension, passing 10, 125, 0.13, 0.87 forward and the same ranges swapped back. The two
 * time converters scale the integer to milliseconds for display only, by 10 or 100. The blink
 * converter turns a 0–255 value into a fraction and back.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using RalvoTia.Backend;

namespace QuaraLin
{

    public class SensitivityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The boxed value must be unboxed as int before it is widened, because unboxing an int
            // straight to double throws.
            return ((double)(int) value).Map(10, 125, 0.13, 0.87);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The int cast truncates toward zero, so a mapped 67.9 is stored as 67.
            return (int)((double) value).Map(0.13, 0.87, 10, 125);
        }
    }

    public class ButtonTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The stored value counts 10 ms steps, so 5 shows as "50ms".
            return ((int) value * 10) + "ms";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class PowerOnOffBlinkConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Divides by 255.0 so the result is a fraction: 255 gives 1.0 and 0 gives 0.0.
            return System.Convert.ToInt32(value) / 255.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var fraction = System.Convert.ToDouble(value);
            // The int cast truncates, so a fraction of 0.5 gives 127.5 and is stored as 127.
            return (int)(255.0 * fraction);
        }
    }


    public class LongButtonTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The stored value counts 100 ms steps, so 3 shows as "300ms".
            return ((int) value * 100) + "ms";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
