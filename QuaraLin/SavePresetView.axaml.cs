/*
 * Avalonia user control whose constructor loads its paired XAML markup.
 */
using Avalonia.Markup.Xaml;
using Avalonia.Controls;

namespace QuaraLin;

public partial class SavePresetView : UserControl
{
    public SavePresetView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the markup.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
