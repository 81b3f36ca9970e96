/*
 * Formats a boxed int as a percent label for display; ConvertBack throws, so the label cannot be
 * parsed back.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace QuaraLin
{
    public class IntToPercentageConverter : IValueConverter
    {
        /// <summary>
        /// A null or non-int value throws on the unboxing cast.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Appends a percent sign without scaling, so 42 becomes "42%".
            return ((int)value).ToString() + "%";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
