/*
 * A user control whose content is loaded from its Avalonia XAML markup when constructed.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;

namespace QuaraLin;

public partial class FlashView : UserControl
{
    public FlashView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false leaves the markup unloaded.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
