using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace QuaraLin
{
    /// <summary>
    /// Interaction logic for ConnectionView.axaml
    /// </summary>
    public partial class ConnectionView : UserControl
    {
        /// <summary>
        /// Creates a new instance of a view for a connection.
        /// </summary>
        public ConnectionView()
        {
            // Loads the markup, whose compiled bindings expect a ConnectionViewModel as DataContext;
            // any other DataContext type leaves the bindings unresolved.
            InitializeComponent();
        }

        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
