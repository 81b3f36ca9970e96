/*
 * Avalonia user control that builds its content from paired XAML at construction.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace QuaraLin
{
    public class CrystalFadeView : UserControl
    {

        public CrystalFadeView()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Passing false skips loading the markup.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
