using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace QuaraLin
{
    public class IntToBoolConverter : IValueConverter
    {
        public object Convert(object e, Type o, object s, CultureInfo @as)
        {
            // Any positive number counts as true; zero and negatives give false.
            if (System.Convert.ToInt32(e) > 0) return true;
            return false;
        }

        public object ConvertBack(object e, Type o, object s, CultureInfo @as)
        {
            if ((bool)e) return 1;
            return 0;
        }
    }

    public class BoolToIntConverter : IValueConverter
    {
        public object Convert(object e, Type o, object s, CultureInfo @as)
        {
            // Gives 1 or 0, and reading back treats any positive value as true.
            if ((bool)e) return 1;
            return 0;
        }

        public object ConvertBack(object e, Type o, object s, CultureInfo @as)
        {
            if (System.Convert.ToInt32(e) > 0) return true;
            return false;
        }
    }
}
