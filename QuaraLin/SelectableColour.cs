/*
 * Paints a swatch from its ColourViewModel data context and gives it that model's
 * StartEditCommand. Each DataContext change unsubscribes from the old model and subscribes to the
 * new one, so the background follows OnColourChanged events. A context that isn't a
 * ColourViewModel leaves the last background and command in place.
 */
using Avalonia;
using Avalonia.Controls.Primitives;
using Avalonia.Media;
using RalvoTia.Backend;
using System;
using System.Windows.Input;


namespace QuaraLin
{
    public class SelectableColour : TemplatedControl
    {
        public static readonly StyledProperty<ICommand> CommandProperty = AvaloniaProperty.Register<SelectableColour, ICommand>("Command");

        private ICommand Command { set => SetValue(CommandProperty, value); }

        static SelectableColour()
        {
            // The handler is registered once for the class, so it covers every instance.
            DataContextProperty.Changed.AddClassHandler<SelectableColour>(DataContext_Changed);
        }

        private static void DataContext_Changed(SelectableColour swatch, AvaloniaPropertyChangedEventArgs e)
        {
            // The previous view model (or the one left when the control is removed, which clears
            // the inherited DataContext) no longer repaints this control.
            if (e.OldValue is ColourViewModel old)
            {
                old.OnColourChanged -= swatch.SetBackground;
            }
            swatch.ColourVmSetup();
        }

        private void ColourVmSetup()
        {
            if (DataContext is ColourViewModel colourVM)
            {
                colourVM.OnColourChanged += SetBackground;
                SetBackground();
                Command = colourVM.StartEditCommand;
            }
        }

        private void SetBackground()
        {
            if (DataContext is ColourViewModel colourVM)
            {
                // Half of W is added to each channel and the result is clamped: R 200 with W 120
                // adds 60 to give 260, which is clamped to 255. The sums are ints, so they can't
                // wrap before Math.Min.
                byte halfWhite = (byte)(colourVM.W / 2);
                byte red = (byte)colourVM.R;
                byte green = (byte)colourVM.G;
                byte blue = (byte)colourVM.B;
                red = (byte)Math.Min(red + halfWhite, 255);
                green = (byte)Math.Min(green + halfWhite, 255);
                blue = (byte)Math.Min(blue + halfWhite, 255);
                Background = new SolidColorBrush(Color.FromRgb(red, green, blue));
            }
        }
    }
}
