/*
 * An Avalonia user control whose constructor loads its paired XAML markup at construction.
 */
using Avalonia.Markup.Xaml;
using Avalonia.Controls;

namespace QuaraLin
{
    public partial class AdvancedSmoothSwingView : UserControl
    {
        public AdvancedSmoothSwingView()
        {
            InitializeComponent(true);
        }

        /// <summary>
        /// Passing false skips loading, so the control gets none of its markup content.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
