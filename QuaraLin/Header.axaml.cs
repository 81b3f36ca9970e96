/*
 * Declares three styled properties (heading text, tooltip text and a tooltip switch) that styles
 * and templates can bind to, and each CLR wrapper has only a setter.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;

namespace QuaraLin
{
    /// <summary>
    /// Content section with a heading and a tooltip that stays off unless TooltipEnabled is set.
    /// </summary>
    public class Header : ContentControl
    {
        public static readonly StyledProperty<string?> TooltipTextProperty =
            AvaloniaProperty.Register<Header, string?>(nameof(TooltipText));

        /// <summary>
        /// The wrappers here are write-only, so code reads any of these values back with GetValue
        /// on the matching property field.
        /// </summary>
        public string? TooltipText
        {
            set
            {
                SetValue(TooltipTextProperty, value);
            }
        }

        /// <summary>
        /// The false default is what keeps the tooltip off until a value is set.
        /// </summary>
        public static readonly StyledProperty<bool> TooltipEnabledProperty =
            AvaloniaProperty.Register<Header, bool>(nameof(TooltipEnabled), false);

        public bool TooltipEnabled
        {
            set
            {
                SetValue(TooltipEnabledProperty, value);
            }
        }

        public static readonly StyledProperty<string?> HeaderTextProperty = AvaloniaProperty.Register<Header, string?>(nameof(HeaderText));
        public string? HeaderText
        {
            set
            {
                SetValue(HeaderTextProperty, value);
            }
        }
    }
}
