using System;
using System.Globalization;
using Avalonia.Data.Converters;
using RalvoTia.Backend;

namespace QuaraLin
{
    public class FlashEffectExpanderConverter : IValueConverter
    {
        public object Convert(object e, Type o, object s, CultureInfo @as)
        {
            // True only for FlashMode.Animate, which drives whether the expander shows.
            return (int)e == (int)FlashMode.Animate;
        }

        public object ConvertBack(object e, Type o, object s, CultureInfo @as)
        {
            throw new NotImplementedException();
        }
    }
}
