using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace QuaraLin
{
    public partial class AppSettingsView: UserControl
    {
        public AppSettingsView()
        {
            // Loads the paired XAML, whose compiled bindings expect an AppSettingsViewModel DataContext.
            this.InitializeComponent();
        }

        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
