/*
 * Code-behind for a user control whose constructor loads its paired XAML markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;

namespace QuaraLin;

public partial class PresetManagerView : UserControl
{
    public PresetManagerView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading, so nothing defined in the XAML is applied.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
