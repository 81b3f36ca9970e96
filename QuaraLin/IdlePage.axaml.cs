/*
 * Avalonia page that loads its XAML markup when constructed and calls
 * PageLoadedInformer.PageLoaded on each Loaded event.
 */
using Avalonia.Markup.Xaml;
using Avalonia;
using Avalonia.Controls;

namespace QuaraLin;

public partial class IdlePage : UserControl
{
    public IdlePage()
    {
        InitializeComponent();
        Loaded += delegate {
	        PageLoadedInformer.PageLoaded();
        };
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
