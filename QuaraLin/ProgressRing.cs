using Avalonia;
using Avalonia.Controls.Primitives;

namespace QuaraLin
{
    /// <summary>
    /// Busy indicator of the connection overlay: its ring shows while IsActive is set.
    /// </summary>
    public class ProgressRing : TemplatedControl
    {
        public static readonly StyledProperty<bool> IsActiveProperty =
            AvaloniaProperty.Register<ProgressRing, bool>(nameof(IsActive), true);

        public bool IsActive
        {
            get => GetValue(IsActiveProperty);
            set => SetValue(IsActiveProperty, value);
        }
    }
}
