/*
 * A rounded border filled with a horizontal fade of one colour, taken from a FadeViewModel placed
 * in Tag. Setting Tag subscribes the border to that model's colour changes and unsubscribes it
 * from the previous model, so only the current model repaints it. The model's fade direction
 * decides which end is transparent.
 */
using Avalonia;
using Avalonia.Media;
using RalvoTia.Backend;

namespace QuaraLin
{
    class FadeBorderControl : RoundedBorder
    {
        static FadeBorderControl()
        {
            TagProperty.Changed.AddClassHandler<FadeBorderControl>(TagChanged);
        }
        /// <summary>
        /// Also runs when Tag is cleared. The old model is unhooked even if the new value is not a
        /// FadeViewModel.
        /// </summary>
        private static void TagChanged(FadeBorderControl border, AvaloniaPropertyChangedEventArgs e)
        {
            if (e.OldValue is FadeViewModel old)
            {
                // The previous view model (or the one left when the control is removed, which
                // clears the bound Tag) no longer updates this control.
                old.MainColourVM.OnColourChanged -= border.SetColour;
            }
            if (e.NewValue is FadeViewModel fade)
            {
                border.baseColourVM = fade.MainColourVM;
                border.direction = fade.IsFadeIn ? 1 : -1;
                // The brush is painted once now, because the event fires only on later changes.
                border.SetColour();
                fade.MainColourVM.OnColourChanged += border.SetColour;
            }
        }
        void SetColour()
        {
            Background = CalculateBrush(direction, baseColourVM);
        }
        /// <summary>
        /// A direction of 0 or more fades in: transparent at 0, opaque at 0.8 and 1. A negative
        /// direction fades out: opaque at 0 and 0.2 (start is still opaque in that branch),
        /// transparent at 1.
        /// </summary>
        static LinearGradientBrush CalculateBrush(int dir, ColourViewModel baseColourVM)
        {
            Color baseColour = Color.FromRgb((byte)baseColourVM.R, (byte)baseColourVM.G, (byte)baseColourVM.B);
            LinearGradientBrush brush = new LinearGradientBrush { StartPoint = new RelativePoint(0, 0, RelativeUnit.Relative), EndPoint = new RelativePoint(1, 0, RelativeUnit.Relative) };
            Color start = baseColour;
            Color end = baseColour;
            if (dir >= 0)
            {
                start = Color.FromArgb(0, start.R, start.G, start.B);
            }
            else
            {
                end = Color.FromArgb(0, end.R, end.G, end.B);
            }
            brush.GradientStops.Add(new GradientStop(start, 0));
            if (dir >= 0)
            {
                brush.GradientStops.Add(new GradientStop(end, 0.8));
            }
            else
            {
                brush.GradientStops.Add(new GradientStop(start, 0.2));
            }
            brush.GradientStops.Add(new GradientStop(end, 1));
            return brush;
        }

        ColourViewModel baseColourVM;
        /// <summary>
        /// Holds 1 for fade-in and -1 for fade-out, set from IsFadeIn.
        /// </summary>
        int direction;
    }
}
