/*
 * Avalonia user control that loads its XAML markup on construction and exposes a styled ShowWheel
 * flag, true by default.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.VisualTree;
using Avalonia.Input;

namespace QuaraLin
{
    public class ColourSelectionView : UserControl
    {
        public static readonly StyledProperty<bool> ShowWheelProperty = AvaloniaProperty.Register<ColourSelectionView, bool>("ShowWheel", true);

        public ColourSelectionView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Passing false skips loading the markup.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
