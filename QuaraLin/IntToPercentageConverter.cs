using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace QuaraLin
{
    public class IntToPercentageConverter : IValueConverter
    {
        public object Convert(object e, Type o, object s, CultureInfo @as)
        {
            // Appends a percent sign without scaling, so 42 becomes "42%".
            return ((int)e).ToString() + "%";
        }

        public object ConvertBack(object e, Type o, object s, CultureInfo @as)
        {
            throw new NotImplementedException();
        }
    }
}
