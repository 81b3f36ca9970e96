using Avalonia.Markup.Xaml;
using Avalonia.Controls;

namespace QuaraLin;

public partial class StatisticsPage : UserControl
{
    /// <summary>
    /// Code-behind only; all card data comes from the bound StatisticsPageViewModel.
    /// </summary>
    public StatisticsPage()
    {
        InitializeComponent();
        // Reports on every Loaded, so re-attaching the page reports again.
        Loaded += (o, e) => PageLoadedInformer.PageLoaded();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
