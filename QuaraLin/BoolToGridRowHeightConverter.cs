using System;
using System.Globalization;
using Avalonia.Controls;
using Avalonia.Data.Converters;

namespace QuaraLin
{
    public class BoolToGridRowHeightConverter : IValueConverter
    {
        public object Convert(object e, Type o, object s, CultureInfo @as)
        {
            // A true value gives the row one star share of the remaining space; false collapses it
            // to zero height.
            return (bool)e ? new GridLength(1, GridUnitType.Star) : new GridLength(0);
        }

        public object ConvertBack(object e, Type o, object s, CultureInfo @as)
        {
            return null;
        }
    }
}
