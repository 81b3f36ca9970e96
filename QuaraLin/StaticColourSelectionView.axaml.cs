/*
 * Avalonia user control that loads its XAML layout when constructed and exposes a styled boolean
 * property, ShowWheel, which defaults to true.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace QuaraLin;

public class StaticColourSelectionView : UserControl
{
    public static readonly StyledProperty<bool> ShowWheelProperty = AvaloniaProperty.Register<StaticColourSelectionView, bool>("ShowWheel", true);
    /// <summary>
    /// The wrapper has only a setter, so code reads the value with GetValue(ShowWheelProperty).
    /// </summary>
    public bool ShowWheel { set => SetValue(ShowWheelProperty, value); }
    public StaticColourSelectionView()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
