/*
 * A bar with three draggable thumbs, each holding a fraction of the bar's width. Start, mid and
 * end default to 0, 0.3 and 0.6. The thumbs and canvas come from the template. Every value change,
 * whether from a drag, a binding or a double tap, goes through the class handler to MoveThumb.
 * MoveThumb places the thumb and rebuilds the background gradient, so the glow always matches the
 * current values. Layout passes call MoveThumb again, because thumb positions depend on the canvas
 * width, which is known only after arrange.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Media;
using Avalonia.Media.Immutable;

namespace QuaraLin
{
    public class BlinkSelectorBar : TemplatedControl
    {
        /// <summary>
        /// Values are fractions of the canvas width, nominally 0 to 1, and bind two-way by default
        /// so drags flow back to a bound source.
        /// </summary>
        public static readonly StyledProperty<double> StartValueProperty = AvaloniaProperty.Register<BlinkSelectorBar, double>(nameof(StartValue), 0, false, Avalonia.Data.BindingMode.TwoWay);
        public static readonly StyledProperty<double> MidValueProperty = AvaloniaProperty.Register<BlinkSelectorBar, double>(nameof(MidValue), 0.3, false, Avalonia.Data.BindingMode.TwoWay);
        public static readonly StyledProperty<double> EndValueProperty = AvaloniaProperty.Register<BlinkSelectorBar, double>(nameof(EndValue), 0.6, false, Avalonia.Data.BindingMode.TwoWay);
        public double StartValue
        {
            get => GetValue(StartValueProperty);
            set => SetValue(StartValueProperty, value);
        }
        public double MidValue
        {
            get => GetValue(MidValueProperty);
            set => SetValue(MidValueProperty, value);
        }
        public double EndValue
        {
            get => GetValue(EndValueProperty);
            set => SetValue(EndValueProperty, value);
        }

        Border StartPoint;
        Border MidPoint;
        Border EndPoint;
        Canvas canvas;

        /// <summary>
        /// Class handlers run for any change of the three properties, including changes made before
        /// the template exists.
        /// </summary>
        static BlinkSelectorBar()
        {
            StartValueProperty.Changed.AddClassHandler<BlinkSelectorBar>(ValueChanged);
            MidValueProperty.Changed.AddClassHandler<BlinkSelectorBar>(ValueChanged);
            EndValueProperty.Changed.AddClassHandler<BlinkSelectorBar>(ValueChanged);
        }
        /// <summary>
        /// Before OnApplyTemplate the thumb fields are null, so MoveThumb returns early and the
        /// position is applied later in ArrangeCore.
        /// </summary>
        private static void ValueChanged(BlinkSelectorBar bar, AvaloniaPropertyChangedEventArgs e)
        {
            if (bar != null)
            {
                if (e.Property == StartValueProperty)
                {
                    bar.MoveThumb(bar.StartPoint, (double)e.NewValue);
                }
                else if (e.Property == MidValueProperty)
                {
                    bar.MoveThumb(bar.MidPoint, (double)e.NewValue);
                }
                else if (e.Property == EndValueProperty)
                {
                    bar.MoveThumb(bar.EndPoint, (double)e.NewValue);
                }
            }
        }
        /// <summary>
        /// The template must contain Borders named StartPoint, MidPoint and EndPoint and a Canvas
        /// named sliderCanvas. The handlers below dereference all four without a null check.
        /// </summary>
        protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
        {
            base.OnApplyTemplate(e);
            StartPoint = e.NameScope.Find<Border>("StartPoint");
            MidPoint = e.NameScope.Find<Border>("MidPoint");
            EndPoint = e.NameScope.Find<Border>("EndPoint");
            canvas = e.NameScope.Find<Canvas>("sliderCanvas");
            StartPoint.PointerMoved += Thumb_PointerMoved;
            MidPoint.PointerMoved += Thumb_PointerMoved;
            EndPoint.PointerMoved += Thumb_PointerMoved;
            DoubleTapped += BlinkSelectorBar_DoubleTapped;
        }

        /// <summary>
        /// The canvas width can change on each layout, so all three thumbs are repositioned after
        /// every arrange.
        /// </summary>
        protected override void ArrangeCore(Rect finalRect)
        {
            base.ArrangeCore(finalRect);
            MoveThumb(StartPoint, StartValue);
            MoveThumb(MidPoint, MidValue);
            MoveThumb(EndPoint, EndValue);
        }
        /// <summary>
        /// A double tap resets the bar to 0, 0.5 and 1, spanning the full width with the peak
        /// centred.
        /// </summary>
        private void BlinkSelectorBar_DoubleTapped(object sender, Avalonia.Interactivity.RoutedEventArgs e)
        {
            StartValue = 0;
            MidValue = 0.5;
            EndValue = 1;
        }

        void MoveThumb(Border thumb, double value)
        {
            if (thumb == null)
            {
                return;
            }
            // The thumb is centred on the value's point. With a canvas 200 wide, value 0.3 and a
            // thumb 10 wide, the left edge is 60 - 5 = 55.
            Canvas.SetLeft(thumb, canvas.Bounds.Width * value - thumb.Width / 2);
            UpdateGradient();
        }

        /// <summary>
        /// Drags keep Start &lt; Mid &lt; End with at least this gap. A drag that would break the
        /// order is ignored rather than clamped. Values set from code are not checked.
        /// </summary>
        private double minimumDistance = 0.05;
        /// <summary>
        /// Handled only while the left button is held, with the pointer measured in canvas
        /// coordinates. The thumb that raised the event decides which value moves.
        /// </summary>
        private void Thumb_PointerMoved(object sender, PointerEventArgs e)
        {
            PointerPoint point = e.GetCurrentPoint(canvas);
            if (point.Properties.IsLeftButtonPressed)
            {
                double value = PositionToValue(point.Position.X);
                if (sender == StartPoint && value < MidValue - minimumDistance)
                {
                    StartValue = value;
                }
                else if (sender == MidPoint && value > StartValue + minimumDistance && value < EndValue - minimumDistance)
                {
                    MidValue = value;
                }
                else if (sender == EndPoint && value > MidValue + minimumDistance)
                {
                    EndValue = value;
                }
            }
        }

        /// <summary>
        /// The pointer x is clamped to the canvas and mapped linearly to 0..1. With a width of 200,
        /// x = 50 gives 0.25, and x = 250 clamps to 200 and gives 1.
        /// </summary>
        private double PositionToValue(double x)
        {
            double position = x;
            if (position < 0) { position = 0; }
            else if (position > canvas.Bounds.Width)
            {
                position = canvas.Bounds.Width;
            }
            double map(double cp, double pos_min, double pos_max, double min, double max)
            {
                return min + (cp - pos_min) * (max - min) / (pos_max - pos_min);
            }
            return map(position, 0, canvas.Bounds.Width, 0, 1);
        }

        /// <summary>
        /// Builds a new white horizontal gradient. It is transparent from 0 to StartValue, rises to
        /// alpha 180 at MidValue, and fades back to transparent at EndValue through to 1.
        /// </summary>
        void UpdateGradient()
        {
            LinearGradientBrush brush = new LinearGradientBrush();
            brush.StartPoint = new RelativePoint(0, 0, RelativeUnit.Relative);
            brush.EndPoint = new RelativePoint(1, 0, RelativeUnit.Relative);
            brush.GradientStops.Add(new GradientStop(Color.FromArgb(0, 255, 255, 255), 0));
            brush.GradientStops.Add(new GradientStop(Color.FromArgb(0, 255, 255, 255), StartValue));
            brush.GradientStops.Add(new GradientStop(Color.FromArgb(180, 255, 255, 255), MidValue));
            brush.GradientStops.Add(new GradientStop(Color.FromArgb(0, 255, 255, 255), EndValue));
            brush.GradientStops.Add(new GradientStop(Color.FromArgb(0, 255, 255, 255), 1));
            Background = brush;
        }
    }
}
