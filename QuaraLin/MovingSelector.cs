/*
 * Positions a selector so that it marks one of MaxValue equal slots, chosen by Value. Each change
 * to Value or MaxValue, and each arrange, recomputes the selector's width and offset from the
 * current bounds. The control publishes these as SelectorWidth and SelectorMargin rather than
 * moving a child itself.
 */
using Avalonia;
using Avalonia.Controls;

namespace QuaraLin
{
    public class MovingSelector : ContentControl
    {
        public static readonly StyledProperty<object> SelectorProperty = AvaloniaProperty.Register<MovingSelector, object>("Selector");
        public static readonly StyledProperty<Thickness> SelectorMarginProperty = AvaloniaProperty.Register<MovingSelector, Thickness>("SelectorMargin");
        public static readonly StyledProperty<int> ValueProperty = AvaloniaProperty.Register<MovingSelector, int>("Value");
        public static readonly StyledProperty<int> MaxValueProperty = AvaloniaProperty.Register<MovingSelector, int>("MaxValue", 2);
        public static readonly StyledProperty<double> SelectorWidthProperty = AvaloniaProperty.Register<MovingSelector, double>("SelectorWidth");
        public object Selector { set => SetValue(SelectorProperty, value); }
        private Thickness SelectorMargin { set => SetValue(SelectorMarginProperty, value); }
        /// <summary>
        /// Value has no setter here, so it changes only through the property system, such as a
        /// binding.
        /// </summary>
        public int Value { get => GetValue(ValueProperty); }
        public int MaxValue { get => GetValue(MaxValueProperty); set => SetValue(MaxValueProperty, value); }
        public double SelectorWidth { set => SetValue(SelectorWidthProperty, value); }

        static MovingSelector()
        {
            ValueProperty.Changed.AddClassHandler<MovingSelector>(ValueChanged);
            MaxValueProperty.Changed.AddClassHandler<MovingSelector>(ValueChanged);
        }

        private static void ValueChanged(MovingSelector selector, AvaloniaPropertyChangedEventArgs e)
             => selector.SetSelectorMargin();

        private void SetSelectorMargin()
        {
            if (double.IsNaN(Bounds.Width) || double.IsNaN(Bounds.Height)) return;
            // When the control is wider than tall, the selector slides along x: bounds of 300x40
            // with MaxValue 3 and Value 2 give width 100 and left margin 200. Equal sides take the
            // vertical branch.
            if (Bounds.Width > Bounds.Height)
            {
                var newWidth = Bounds.Width / MaxValue;
                var newMargin = newWidth * Value;

                SelectorWidth = newWidth;
                SelectorMargin = new Thickness(newMargin, 0, 0, 0);
            }
            else
            {
                // The vertical layout offsets from the top by Height/MaxValue*Value and keeps the
                // full width, and no selector height is set.
                var newMargin = Bounds.Height / MaxValue * Value;
                SelectorWidth = Bounds.Width;
                SelectorMargin = new Thickness(0, newMargin, 0, 0);
            }
        }

        protected override void ArrangeCore(Rect finalRect)
        {
            base.ArrangeCore(finalRect);
            SetSelectorMargin();
        }
    }
}
