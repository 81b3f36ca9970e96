/*
 * Avalonia user control that loads its paired XAML markup when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace QuaraLin;

public class DynamicSwingView : UserControl
{
    public DynamicSwingView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading, so no XAML-defined content is applied.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
