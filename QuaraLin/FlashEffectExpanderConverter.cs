/*
 * Compares a boxed int with the integer value of FlashMode.Animate to give a bool; ConvertBack
 * throws, so only one-way bindings work.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using RalvoTia.Backend;

namespace QuaraLin
{
    public class FlashEffectExpanderConverter : IValueConverter
    {
        /// <summary>
        /// A null or non-int value throws on the unboxing cast.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // True only for FlashMode.Animate, which drives whether the expander shows.
            return (int)value == (int)FlashMode.Animate;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
