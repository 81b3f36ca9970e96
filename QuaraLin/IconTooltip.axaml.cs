/*
 * Icon control that brightens from half to full opacity while the pointer is over it, and toggles
 * TooltipOpen on each press. Opacity and tooltip state are styled properties, so the template can
 * react to both. Text is likewise passed to the template through its styled property.
 */
using Avalonia;
using Avalonia.Controls.Primitives;
using Avalonia.Input;

namespace QuaraLin
{
    public class IconTooltip : TemplatedControl
    {
        public static readonly StyledProperty<double> IconOpacityProperty =
        AvaloniaProperty.Register<IconTooltip, double>(nameof(IconOpacity), 0.5);

        public double IconOpacity
        {
            set
            {
                SetValue(IconOpacityProperty, value);
            }
        }

        public static readonly StyledProperty<string?> TextProperty =
        AvaloniaProperty.Register<IconTooltip, string?>(nameof(Text));

        public string? Text
        {
            set
            {
                SetValue(TextProperty, value);
            }
        }

        public static readonly StyledProperty<bool> TooltipOpenProperty = AvaloniaProperty.Register<IconTooltip, bool>(nameof(TooltipOpen), false);

        public bool TooltipOpen
        {
            get { return GetValue(TooltipOpenProperty); }
            set { SetValue(TooltipOpenProperty, value); }
        }

        protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
        {
            base.OnApplyTemplate(e);
            this.PointerEntered += IconTooltip_PointerEnter;
            this.PointerExited += IconTooltip_PointerLeave;
        }

        private void IconTooltip_PointerLeave(object? sender, PointerEventArgs e)
        {
            // 0.5 matches the registered default, so leaving restores the resting look.
            IconOpacity = 0.5;
        }

        private void IconTooltip_PointerEnter(object? sender, PointerEventArgs e)
        {
            IconOpacity = 1;
        }

        protected override void OnPointerPressed(PointerPressedEventArgs e)
        {
            base.OnPointerPressed(e);
            // Each press flips the state, so a second press closes a tooltip the first one opened.
            TooltipOpen = !TooltipOpen;
        }


    }
}
