using Avalonia;
using Avalonia.Controls;
using System;

namespace QuaraLin
{
    public class RoundedBorder : Border
    {
        protected override void ArrangeCore(Rect e)
        {
            base.ArrangeCore(e);
            // Uses the rect just arranged, e. A 40x100 rect gets radius 40.
            CornerRadius = new CornerRadius(Math.Min(e.Width, e.Height));
        }
    }
}
