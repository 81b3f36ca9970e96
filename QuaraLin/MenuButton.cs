/*
 * Declares a button that carries a main text, a sub text and an image as styled properties, each
 * with a setter-only CLR wrapper, so values are read through the properties themselves, as in
 * bindings.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;

namespace QuaraLin
{
    public class MenuButton : Button
    {
        public string MainText { set => SetValue(MainTextProperty, value); }
        public static readonly StyledProperty<string> MainTextProperty = AvaloniaProperty.Register<MenuButton, string>("MainText");

        public string SubText { set => SetValue(SubTextProperty, value); }
        public static readonly StyledProperty<string> SubTextProperty = AvaloniaProperty.Register<MenuButton, string>("SubText");

        public IImage ImageSource { set => SetValue(ImageSourceProperty, value); }
        public static readonly StyledProperty<IImage> ImageSourceProperty = AvaloniaProperty.Register<MenuButton, IImage>("ImageSource");
    }
}
