/*
 * Arranges its children evenly around a circle centred in the panel, each child centred on its
 * point at its natural size, starting at the top and going clockwise.
 */
using System;
using Avalonia;
using Avalonia.Controls;

namespace QuaraLin;
public class CircularPanel : Panel
{
    /// <summary>
    /// Children are measured with unbounded space so each DesiredSize is its natural size, which
    /// ArrangeOverride uses unchanged.
    /// </summary>
    protected override Size MeasureOverride(Size availableSize)
    {
        foreach (Control control in Children)
        {
            control.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        }
        return base.MeasureOverride(new Size(double.PositiveInfinity, double.PositiveInfinity));
    }
    protected override Size ArrangeOverride(Size finalSize)
    {
        if (Children.Count > 0)
        {
            Point mid = new Point(finalSize.Width / 2, finalSize.Height / 2);
            // The radius is 85% of half the shorter side, leaving room for children that stick out
            // past their centre point.
            double radius = Math.Min(finalSize.Width, finalSize.Height) / 2;
            radius *= 0.85;
            double angle = Math.PI * 2 / Children.Count;
            // Start near -π/2, the top. Since y grows downward, increasing theta moves clockwise.
            // With four children in 200×100, the radius is 42.5 and they sit top, right, bottom,
            // left.
            double theta = -1.57079633;
            foreach (Control control in Children)
            {
                Point pos = new Point(radius * Math.Cos(theta) + mid.X, radius * Math.Sin(theta) + mid.Y);
                Point topLeft = new Point(pos.X - control.DesiredSize.Width / 2, pos.Y - control.DesiredSize.Height / 2);
                control.Arrange(new Rect(topLeft, control.DesiredSize));
                theta += angle;
            }
        }
        return finalSize;
    }
}
