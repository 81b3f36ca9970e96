using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace QuaraLin
{
    public class IntToStringConverter : IValueConverter
    {
        public object Convert(object e, Type o, object s, CultureInfo @as)
        {
            // The value must be a boxed int; any other type throws on the cast.
            return ((int)e).ToString();
        }

        public object ConvertBack(object e, Type o, object s, CultureInfo @as)
        {
            throw new NotImplementedException();
        }
    }
}
