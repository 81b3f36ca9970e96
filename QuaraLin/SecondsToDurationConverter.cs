using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace QuaraLin
{
    public class SecondsToDurationConverter : IValueConverter
    {
        public object Convert(object e, Type o, object s, CultureInfo @as)
        {
            var i = TimeSpan.FromSeconds(System.Convert.ToInt32(e));
            // Total hours are not wrapped at 24, so 90061 seconds gives "025h01m01s".
            return $"{(int)i.TotalHours:D3}h{i.Minutes:D2}m{i.Seconds:D2}s";
        }

        public object ConvertBack(object e, Type o, object s, CultureInfo @as)
        {
            throw new NotImplementedException();
        }
    }
}
