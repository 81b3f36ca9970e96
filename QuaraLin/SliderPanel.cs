/*
 * Pages content sideways by giving a Border the width of several viewports and animating its left
 * margin over 0.2 seconds with an exponential ease-out. Measure sets the width whenever the
 * offered width changes. Changes to PageIndex or NewMargin recompute the margin from that width.
 */
using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Layout;
using System;

namespace QuaraLin
{
    /// <summary>
    /// A strip PageCount viewports wide. PageIndex is the index of the page shown, and a negative
    /// left margin slides it into view.
    /// </summary>
    public class SliderPanel : Border
    {
        public static readonly StyledProperty<int> PageIndexProperty =
            AvaloniaProperty.Register<SliderPanel, int>("PageIndex");

        public static readonly StyledProperty<int> PageCountProperty =
            AvaloniaProperty.Register<SliderPanel, int>("PageCount", 2);

        public static readonly StyledProperty<Thickness> NewMarginProperty =
            AvaloniaProperty.Register<SliderPanel, Thickness>("NewMargin");

        /// <summary>
        /// Holds the last offered size. Because it starts at 0, the first measure with a real width
        /// sets Width.
        /// </summary>
        private Size available;

        public int PageIndex { get => GetValue(PageIndexProperty); }
        public int PageCount { get => GetValue(PageCountProperty); set => SetValue(PageCountProperty, value); }
        public Thickness NewMargin { get => GetValue(NewMarginProperty); set => SetValue(NewMarginProperty, value); }

        static SliderPanel()
        {
            PageIndexProperty.Changed.AddClassHandler((SliderPanel s, AvaloniaPropertyChangedEventArgs o) => { s.SetMargin(); });
            NewMarginProperty.Changed.AddClassHandler((SliderPanel s, AvaloniaPropertyChangedEventArgs o) => { s.SetMargin(); });
        }

        public SliderPanel()
        {
            available = new Size(0, 0);
            Transitions = new Transitions()
            {
                new ThicknessTransition()
                {
                    Property = MarginProperty,
                    Duration = TimeSpan.FromSeconds(0.2),
                    Easing = new ExponentialEaseOut()
                }
            };
        }

        protected override Size MeasureCore(Size availableSize)
        {
            // Only a change in width resizes the panel, so a later PageCount change takes effect
            // at the next width change.
            if (availableSize.Width != available.Width)
            {
                available = availableSize;
                Width = available.Width * PageCount;
                SetMargin();
            }
            return base.MeasureCore(availableSize);
        }

        private void SetMargin()
        {
            // The offset is PageIndex viewport widths: an offered width of 400 with PageCount 3
            // gives Width 1200, and PageIndex 2 then gives a left margin of -800. NewMargin
            // supplies only the top and bottom, the right margin stays 0, and an index of 0 or
            // below shows the first page.
            if (PageIndex > 0)
                Margin = new Thickness(-PageIndex * Width / PageCount,
                    NewMargin.Top,
                    0,
                    NewMargin.Bottom);
            else
                Margin = new Thickness(0, NewMargin.Top, 0, NewMargin.Bottom);
        }
    }
}
