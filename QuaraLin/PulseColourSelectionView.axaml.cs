using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace QuaraLin
{
    /// <summary>
    /// Code-behind for the XAML, whose compiled bindings expect a PulseViewModel as DataContext.
    /// </summary>
    public class PulseColourSelectionView : UserControl
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public PulseColourSelectionView()
        {
            // Loads the XAML here, since the loadXaml argument defaults to true.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes component
        /// </summary>
        /// <param name="loadXaml">If to load the xaml from this call, pass false if this is done automatically</param>
        public void InitializeComponent(bool loadXaml = true) {
            if (loadXaml) {
                Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
