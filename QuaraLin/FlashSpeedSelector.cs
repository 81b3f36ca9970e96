/*
 * Declares an int Value property with a default of 0 that binds two-way by default.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Media;

namespace QuaraLin
{
    public class FlashSpeedSelector : TemplatedControl
    {
        public static readonly StyledProperty<int> ValueProperty = AvaloniaProperty.Register<FlashSpeedSelector, int>("Value", 0, false, Avalonia.Data.BindingMode.TwoWay);
    }
}
