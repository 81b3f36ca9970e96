/*
 * A user control whose step sizes, value, value text and value width are styled properties, set
 * from code through write-only wrappers. Its layout comes from XAML loaded in the constructor.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;

namespace QuaraLin;

public class ValueControlPack : UserControl
{
    #region Dependency Properties
    public static readonly StyledProperty<int> ValueProperty =
        AvaloniaProperty.Register<ValueControlPack, int>("Value");
    public static readonly StyledProperty<int> IncrementProperty =
        AvaloniaProperty.Register<ValueControlPack, int>("Increment", 1);
    /// <summary>
    /// Decrement defaults to negative one rather than one, so it is stored as a signed amount.
    /// </summary>
    public static readonly StyledProperty<int> DecrementProperty =
        AvaloniaProperty.Register<ValueControlPack, int>("Decrement", -1);
    public static readonly StyledProperty<string> DisplayValueProperty =
        AvaloniaProperty.Register<ValueControlPack, string>("DisplayValue");
    public static readonly StyledProperty<double> ValueDisplayWidthProperty =
        AvaloniaProperty.Register<ValueControlPack, double>("ValueDisplayWidth", 100);
    #endregion
    #region Constructor
    /// <summary>
    /// These wrappers only set; reading goes through GetValue with the matching property, for
    /// example GetValue(IncrementProperty) returns 1 until something sets it.
    /// </summary>
    public int Value { set => SetValue(ValueProperty, value); }
    public string DisplayValue { set => SetValue(DisplayValueProperty, value); }
    public int Increment { set => SetValue(IncrementProperty, value); }
    public int Decrement { set => SetValue(DecrementProperty, value); }
    public double ValueDisplayWidth { set => SetValue(ValueDisplayWidthProperty, value); }
    public ValueControlPack()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips the XAML load, so the control is created without its markup content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
    #endregion
}
