/*
 * A content control with a header beside a body. Its template supplies two Borders, LeftPanel and
 * RightPanel. On each arrange, the control's own corner radius is split between them, so the left
 * part keeps only its left corners and the right part only its right corners. Together they read
 * as one rounded shape. Header, header width and the two brushes are styled properties read by the
 * template. Their defaults are a 150 wide header and two dark greys.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Data;
using Avalonia.Controls.Primitives;

namespace QuaraLin
{
    public class DoublePanel : ContentControl
    {
        /// <summary>
        /// All four properties bind two-way by default.
        /// </summary>
        public static readonly StyledProperty<Object> HeaderProperty = AvaloniaProperty.Register<DoublePanel, object>(nameof(Header), null, false, Avalonia.Data.BindingMode.TwoWay);
        public static readonly StyledProperty<double> HeaderWidthProperty = AvaloniaProperty.Register<DoublePanel, double>(nameof(HeaderWidth), 150, false, Avalonia.Data.BindingMode.TwoWay);
        public static readonly StyledProperty<IBrush> BodyBrushProperty = AvaloniaProperty.Register<DoublePanel, IBrush>(nameof(BodyBrush), new SolidColorBrush(Color.FromRgb(41, 41, 41)), false, Avalonia.Data.BindingMode.TwoWay);
        public static readonly StyledProperty<IBrush> HeaderBrushProperty = AvaloniaProperty.Register<DoublePanel, IBrush>(nameof(HeaderBrush), new SolidColorBrush(Color.FromRgb(37, 37, 37)), false, Avalonia.Data.BindingMode.TwoWay);

        /// <summary>
        /// These wrappers only set values. Reading goes through the styled properties, for example
        /// from template bindings.
        /// </summary>
        public Object Header
        {
            set => SetValue(HeaderProperty, value);
        }

        public double HeaderWidth
        {
            set => SetValue(HeaderWidthProperty, value);
        }

        public IBrush BodyBrush
        {
            set => SetValue(BodyBrushProperty, value);
        }

        public IBrush HeaderBrush
        {
            set => SetValue(HeaderBrushProperty, value);
        }
        Border LeftPanel;
        Border RightPanel;

        /// <summary>
        /// If either part is missing from the template, the fields stay null and ArrangeCore leaves
        /// corners alone.
        /// </summary>
        protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
        {
            base.OnApplyTemplate(e);
            LeftPanel = e.NameScope.Find<Border>("LeftPanel");
            RightPanel = e.NameScope.Find<Border>("RightPanel");
        }
        /// <summary>
        /// Corners are re-applied on every arrange, so a changed CornerRadius takes effect at the
        /// next layout pass. The order of CornerRadius arguments is top-left, top-right,
        /// bottom-right, bottom-left.
        /// </summary>
        protected override void ArrangeCore(Rect finalRect)
        {
            base.ArrangeCore(finalRect);
            if (LeftPanel != null && RightPanel != null)
            {
                LeftPanel.CornerRadius = new CornerRadius(CornerRadius.TopLeft, 0, 0, CornerRadius.BottomLeft);
                RightPanel.CornerRadius = new CornerRadius(0, CornerRadius.TopRight, CornerRadius.BottomRight, 0);
            }
        }
    }
}
