/*
 * Avalonia user control that loads its paired XAML markup when constructed.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;

namespace QuaraLin;
public class ColourEffectView : UserControl
{
	 
	public ColourEffectView() : base()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// Passing false skips loading the markup.
	/// </summary>
	public void InitializeComponent(bool loadXaml = true)
	{
		if (loadXaml)
		{
			AvaloniaXamlLoader.Load(this);
		}
	}
}
