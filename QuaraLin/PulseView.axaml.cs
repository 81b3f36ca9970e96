/*
 * Avalonia user control whose constructor loads its paired XAML markup at creation.
 */
using Avalonia.Markup.Xaml;
using Avalonia.Controls;

namespace QuaraLin
{
    public partial class PulseView : UserControl
    {
        public PulseView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Passing false skips the XAML load, leaving the control empty.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
