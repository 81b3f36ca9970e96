/*
 * Keeps SelectionRectHeight in step with Value, which is read as a percentage of the control's
 * height.
 */
using Avalonia;
using Avalonia.Controls.Primitives;

namespace QuaraLin
{
    public partial class ThresholdIndicator : TemplatedControl
    {
        public static readonly StyledProperty<double> SelectionRectHeightProperty =
            AvaloniaProperty.Register<ThresholdIndicator, double>("SelectionRectHeight", 0);
        public static readonly StyledProperty<double> ValueProperty =
            AvaloniaProperty.Register<ThresholdIndicator, double>("Value", 0);
        static ThresholdIndicator()
        {
            // The height is recomputed only when Value changes, using Bounds at that moment, so
            // resizing alone leaves it as it was.
            ValueProperty.Changed.AddClassHandler<ThresholdIndicator>(ValueChanged);
        }

        private static void ValueChanged(ThresholdIndicator indicator, AvaloniaPropertyChangedEventArgs e)
        {
            indicator.SetRect((double)e.NewValue);
        }

        /// <summary>
        /// The selection rectangle covers Value percent of the control's height.
        /// </summary>
        private void SetRect(double value)
        {
            // With a height of 200 and a Value of 25, this stores 200 * 25 / 100 = 50.
            SetValue(SelectionRectHeightProperty, Bounds.Height * value / 100);
        }
    }
}
