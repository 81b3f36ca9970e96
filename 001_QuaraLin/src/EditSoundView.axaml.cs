using Avalonia.Markup.Xaml;
namespace QuaraLin;

using Avalonia.Controls;
using Avalonia.Media;

public partial class EditSoundView : UserControl
{
    /// <summary>
    /// Data context must supply an EditSound member; bindings are compiled against
    /// MainWindowViewModel.
    /// </summary>
    public EditSoundView()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
