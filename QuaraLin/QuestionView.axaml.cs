/*
 * User control code-behind whose constructor loads the control's XAML markup through Avalonia.
 */
using Avalonia.Markup.Xaml;
using Avalonia.Controls;
using Avalonia.Interactivity;
using QuaraLin;

namespace QuaraLin;

public partial class QuestionView : UserControl
{
    public QuestionView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the markup entirely.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
