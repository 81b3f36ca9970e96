/*
 * Two binding converters that take a System.Drawing.Color from the source: one turns it into an
 * Avalonia Color and can convert back, the other wraps it in a SolidColorBrush for display only.
 */
using System;
using System.Drawing;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;
using Color = Avalonia.Media.Color;

namespace QuaraLin
{
    public class AvaloniaToSystemColorConverter : IValueConverter
    {
        /// <summary>
        ///     Converts a <see cref="System.Drawing.Color" /> to a Avalonia.Media.Color
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value is the source value
            var systemColor = (System.Drawing.Color)value;
            // Only R, G and B are copied, and FromRgb gives an opaque color, so any source
            // transparency is lost.
            return Color.FromRgb(systemColor.R, systemColor.G, systemColor.B);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value is the new value of the target
            var avaloniaColor = (Color)value;
            // The three-argument FromArgb sets alpha to 255, so a round trip never keeps
            // transparency.
            return System.Drawing.Color.FromArgb(avaloniaColor.R, avaloniaColor.G, avaloniaColor.B);
        }
    }

    public class SystemColorToSolidBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value is the source value
            var systemColor = (System.Drawing.Color)value;
            var solidColorBrush = new SolidColorBrush(Color.FromRgb(systemColor.R, systemColor.G, systemColor.B));
            return solidColorBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A two-way binding that writes back through this converter throws.
            throw new NotImplementedException();
        }
    }
}
