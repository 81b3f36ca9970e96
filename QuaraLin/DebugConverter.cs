using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace QuaraLin
{
    public class DebugConverter : IValueConverter
    {
        public object Convert(object e, Type o, object s, CultureInfo @as)
        {
            //e is your value
            return (int)e;
        }

        public object ConvertBack(object e, Type o, object s, CultureInfo @as)
        {
            //e is the new value of the target
            return (int)e;
        }
    }
}
