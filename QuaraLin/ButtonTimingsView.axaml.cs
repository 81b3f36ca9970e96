/*
 * Avalonia user control that loads its XAML markup on construction through InitializeComponent.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Media.Imaging;

namespace QuaraLin
{
    public partial class ButtonTimingsView : UserControl
    {
        public ButtonTimingsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passing false skips loading, so the control gets no markup content.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
