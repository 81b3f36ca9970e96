/*
 * Whenever the data context or corner radius changes and the context is a ColourViewModel, it
 * derives two styled corner radii from the control's own and fixes its height at 143.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using RalvoTia.Backend;

namespace QuaraLin;

public class ColourBarsView : UserControl
{
	public static readonly StyledProperty<CornerRadius> WCornerRadiusProperty = AvaloniaProperty.Register<ColourBarsView, CornerRadius>("WCornerRadius");
	public static readonly StyledProperty<CornerRadius> BCornerRadiusProperty = AvaloniaProperty.Register<ColourBarsView, CornerRadius>("BCornerRadius");

	public CornerRadius WCornerRadius
	{
		set => SetValue(WCornerRadiusProperty, value);
	}

	public CornerRadius BCornerRadius
	{
		set => SetValue(BCornerRadiusProperty, value);
	}

	static ColourBarsView()
	{
		StyledElement.DataContextProperty.Changed.AddClassHandler<ColourBarsView>(DataContext_Changed);
		// Both changes share one handler, so the derived radii follow either.
		CornerRadiusProperty.Changed.AddClassHandler<ColourBarsView>(DataContext_Changed);
	}

	private static void DataContext_Changed(ColourBarsView view, AvaloniaPropertyChangedEventArgs e)
	{
		view.SetProperties();
	}

	public ColourBarsView()
	{
		InitializeComponent();
	}

	private void InitializeComponent()
	{
		AvaloniaXamlLoader.Load(this);
	}

	private void SetProperties()
	{
		// Any other data context leaves earlier values untouched.
		if (base.DataContext is ColourViewModel)
		{
			// Keeps only the bottom corners, so a radius of (4,4,6,6) gives (0,0,6,6).
			WCornerRadius = new CornerRadius(0.0, 0.0, base.CornerRadius.BottomRight, base.CornerRadius.BottomLeft);
			BCornerRadius = new CornerRadius(0.0);
			base.Height = 143.0;
			base.MinHeight = 143.0;
		}
	}
}
