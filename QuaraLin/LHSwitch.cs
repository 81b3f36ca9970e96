/*
 * Draws a toggle switch by computing a margin for the bar and a margin for the dot from the
 * control's size on every arrange, and exposing them through two styled properties. ArrangeCore
 * stores the dot margins for both states. The IsChecked class handler swaps between those stored
 * margins on each toggle without waiting for the next arrange, so the handler has real margins
 * only after the first arrange.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
namespace QuaraLin
{
    public class LHSwitch : ToggleButton
    {
        public static readonly StyledProperty<Thickness> BarMarginProperty = AvaloniaProperty.Register<LHSwitch, Thickness>("BarMargin");
        public static readonly StyledProperty<Thickness> DotMarginProperty = AvaloniaProperty.Register<LHSwitch, Thickness>("DotMargin");

        /// <summary>
        /// These wrappers have only setters, so values are read through the registered properties.
        /// </summary>
        private Thickness BarMargin { set => SetValue(BarMarginProperty, value); }
        public Thickness DotMargin { set => SetValue(DotMarginProperty, value); }
        private Thickness CheckedDotMargin; private Thickness UncheckedDotMargin;
        static LHSwitch()
        {
            IsCheckedProperty.Changed.AddClassHandler<LHSwitch>(CheckedChanged);
        }

        protected override void ArrangeCore(Rect finalRect)
        {
            base.ArrangeCore(finalRect);
            double InnerSwitchTransform = 0.8;
            double PanelPadding = 5;

            // For a 60x30 switch, the inset is 30*0.2/2 = 3, so the bar margin is (5,8,5,8). The
            // checked dot margin is (35,5,5,5) and the unchecked one is (5,5,35,5), which leaves a
            // 20x20 dot at either end.
            double BarInset = Bounds.Height * (1 - InnerSwitchTransform) / 2;
            BarMargin = new Thickness(PanelPadding,
                                      BarInset + PanelPadding,
                                      PanelPadding,
                                      BarInset + PanelPadding);
            CheckedDotMargin = new Thickness(Bounds.Width - (Bounds.Height - PanelPadding),
                                             PanelPadding,
                                             PanelPadding,
                                             PanelPadding);
            UncheckedDotMargin = new Thickness(PanelPadding,
                                               PanelPadding,
                                               Bounds.Width - (Bounds.Height - PanelPadding),
                                               PanelPadding);
            // A null (indeterminate) value falls to the default branch and shows the unchecked
            // dot.
            switch (IsChecked)
            {
                case true:
                    DotMargin = CheckedDotMargin;
                    break;

                default:
                    DotMargin = UncheckedDotMargin;
                    break;
            }
        }

        private static void CheckedChanged(LHSwitch lhSwitch, AvaloniaPropertyChangedEventArgs e)
        {
            // Unlike in ArrangeCore, a null IsChecked here leaves the dot where it is.
            if (e.NewValue == null) return;
            if ((bool)e.NewValue)
            {
                lhSwitch.DotMargin = lhSwitch.CheckedDotMargin;
                return;
            }
            lhSwitch.DotMargin = lhSwitch.UncheckedDotMargin;
        }
    }
}
