using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using RalvoTia.Backend.ViewModels.Common;

namespace QuaraLin;

public partial class PresetManagerView : UserControl
{
    public PresetManagerView()
    {
        // Loads the paired XAML; without it the view's controls are never created.
        InitializeComponent();
    }
}
