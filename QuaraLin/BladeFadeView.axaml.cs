/*
 * Avalonia user control that loads its XAML-defined layout when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace QuaraLin;

public class BladeFadeView : UserControl
{
    public BladeFadeView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the XAML.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
