/*
 * Avalonia user control that loads its XAML when constructed and calls
 * PageLoadedInformer.PageLoaded whenever its Loaded event fires.
 */
using Avalonia.Markup.Xaml;
using Avalonia.Controls;

namespace QuaraLin;

public partial class SwingPage : UserControl
{
    public SwingPage()
    {
        InitializeComponent();
        // The handler runs on Loaded, not in the constructor, so the notification waits until the
        // control is actually loaded.
        this.Loaded += (_, _) => { PageLoadedInformer.PageLoaded(); };
    }

    /// <summary>
    /// Passing false skips the XAML load, leaving the control without its markup-defined content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
