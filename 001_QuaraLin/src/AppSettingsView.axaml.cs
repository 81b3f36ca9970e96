using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using QuaraLin.ViewModels;

namespace QuaraLin
{
    public partial class AppSettingsView: UserControl
    {
        public AppSettingsView()
        {
            // Loads the paired XAML, whose compiled bindings expect a HomeViewModel DataContext.
            this.InitializeComponent();
        }
    }
}
