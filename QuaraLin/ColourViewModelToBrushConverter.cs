using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;
using RalvoTia.Backend;

namespace QuaraLin
{
    public class ColourViewModelToBrushConverter : IValueConverter
    {
        public object Convert(object e, Type o, object s, CultureInfo @as)
        {
            // Channels are cast to byte, so values above 255 wrap; a non-ColourViewModel input
            // gives plain red.
            return e is ColourViewModel cvm
                ? new SolidColorBrush(Color.FromRgb((byte)cvm.R, (byte)cvm.G, (byte)cvm.B))
                : new SolidColorBrush(Color.FromRgb(255, 0, 0));
        }

        public object ConvertBack(object e, Type o, object s, CultureInfo @as)
        {
            throw new NotImplementedException();
        }
    }
}
