using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;

namespace QuaraLin
{
    public class HexToBrushConverter : IValueConverter
    {
        public object Convert(object e, Type o, object s, CultureInfo @as)
        {
            // Accepts any string Color.Parse understands, such as "#FF0000"; a non-string input
            // becomes null.
            return e is string hex ? new SolidColorBrush(Color.Parse(hex)) : null;
        }

        public object ConvertBack(object e, Type o, object s, CultureInfo @as)
        {
            throw new NotImplementedException();
        }
    }
}
