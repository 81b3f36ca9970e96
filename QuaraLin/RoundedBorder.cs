using Avalonia;
using Avalonia.Controls;
using System;

namespace QuaraLin
{
    public class RoundedBorder : Border
    {
        protected override void ArrangeCore(Rect finalRect)
        {
            base.ArrangeCore(finalRect);
            // Uses the rect just arranged, finalRect. A 40x100 rect gets radius 40.
            CornerRadius = new CornerRadius(Math.Min(finalRect.Width, finalRect.Height));
        }
    }
}
