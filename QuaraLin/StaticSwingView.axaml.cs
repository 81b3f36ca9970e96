/*
 * An Avalonia user control whose content is loaded from its markup during construction.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
namespace QuaraLin
{
    /// <summary>
    /// Interaction logic for StaticSwingView.axaml
    /// </summary>
    public partial class StaticSwingView : UserControl
    {
        public StaticSwingView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Passing false skips the markup load, so the declared content is never applied.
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
