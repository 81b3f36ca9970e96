/*
 * Builds an opaque solid brush from a ColourViewModel's R, G and B values for display; ConvertBack
 * throws, so bindings that use it must be one-way.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;
using RalvoTia.Backend;

namespace QuaraLin
{
    public class ColourViewModelToBrushConverter : IValueConverter
    {
        /// <summary>
        /// A null value also fails the type test, so it gets the red fallback brush as well.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Channels are cast to byte, so values above 255 wrap; a non-ColourViewModel input
            // gives plain red.
            return value is ColourViewModel cvm
                ? new SolidColorBrush(Color.FromRgb((byte)cvm.R, (byte)cvm.G, (byte)cvm.B))
                : new SolidColorBrush(Color.FromRgb(255, 0, 0));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
