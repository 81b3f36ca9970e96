/*
 * Dims what lies behind it while IsExpanded is true, fading opacity over 0.2 seconds, and lets
 * clicks through when it isn't.
 */
using Avalonia;
using Avalonia.Animation;
using Avalonia.Controls;
using System;

namespace QuaraLin
{
    public class OverlayBackground : Border
    {
        public static readonly StyledProperty<bool> IsExpandedProperty =
            AvaloniaProperty.Register<OverlayBackground, bool>("IsExpanded");

        public bool IsExpanded { get => GetValue(IsExpandedProperty); }
        static OverlayBackground()
        {
            IsExpandedProperty.Changed.AddClassHandler((OverlayBackground s, AvaloniaPropertyChangedEventArgs o) => { s.SetOpacity(); });
        }

        public OverlayBackground()
        {
            Transitions = new Transitions
            {
                new DoubleTransition
                {
                    Property = OpacityProperty,
                    Duration = TimeSpan.FromSeconds(0.2)
                }
            };
        }

        /// <summary>
        /// Hit testing follows visibility, so the dimmed layer catches pointer input only while
        /// shown. This runs only when IsExpanded changes, so until then the control keeps whatever
        /// opacity and hit-test values it otherwise has.
        /// </summary>
        private void SetOpacity()
        {
            if (IsExpanded)
            {
                Opacity = 0.4;
                IsHitTestVisible = true;
                return;
            }
            IsHitTestVisible = false;
            Opacity = 0;
        }
    }
}
