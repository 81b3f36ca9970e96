using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using RalvoTia.Backend.Globals;

namespace QuaraLin;

public partial class SmoothSwingView : UserControl
{
    /// <summary>
    /// Code-behind only loads the XAML; the bindings expect a view model in DataContext.
    /// </summary>
    public SmoothSwingView()
    {
        InitializeComponent();
    }
}
