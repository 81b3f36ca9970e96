/*
 * Formats a count of seconds as an hours, minutes and seconds label; ConvertBack throws, so
 * bindings are one-way.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace QuaraLin
{
    public class SecondsToDurationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToInt32 rounds fractional input to the nearest even integer, so 59.5 gives
            // 60, and null gives 0.
            var duration = TimeSpan.FromSeconds(System.Convert.ToInt32(value));
            // Total hours are not wrapped at 24, so 90061 seconds gives "025h01m01s".
            return $"{(int)duration.TotalHours:D3}h{duration.Minutes:D2}m{duration.Seconds:D2}s";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
