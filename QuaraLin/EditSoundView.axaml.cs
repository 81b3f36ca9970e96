using Avalonia.Markup.Xaml;
namespace QuaraLin;

using Avalonia.Controls;
using Avalonia.Media;

public partial class EditSoundView : UserControl
{
    /// <summary>
    /// The DataContext is the SoundSetViewModel whose EditSoundVM holds the sound being edited;
    /// bindings are compiled against SoundSetViewModel.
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
