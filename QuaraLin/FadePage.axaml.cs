using Avalonia.Markup.Xaml;
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace QuaraLin;

public partial class FadePage : UserControl {
    /// <summary>
    /// Bindings are compiled against FadePageViewModel, the page's DataContext.
    /// </summary>
    public FadePage() {
        InitializeComponent();

        // Reports to PageLoadedInformer each time the page is attached and loaded, not only once.
        Loaded += (o, e) => { PageLoadedInformer.PageLoaded(); };
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
