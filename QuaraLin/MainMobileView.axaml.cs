/*
 * Loads this control's XAML markup, then calls PageLoadedInformer.WindowLoaded whenever its Loaded
 * event fires.
 */
using Avalonia.Markup.Xaml;
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace QuaraLin;

public partial class MainMobileView : UserControl
{
    public MainMobileView()
    {
        InitializeComponent();
        Loaded += (_, _) => PageLoadedInformer.WindowLoaded();
    }

    /// <summary>
    /// Passing false skips loading the XAML, so the control gets no markup content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
