using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Input;
using RalvoTia.Backend;

namespace QuaraLin;

public partial class MainDesktopView : Window
{
    private bool _mouseDownForWindowMoving;

    private PointerPoint _originalPoint;

    private static Avalonia.Controls.Window curWindow;

    public static Window CurrentMainWindow
    {
        set => curWindow = value;
    }

    public MainDesktopView()
    {
        // Windows shorter than 1080 pixels get 740, which equals MinHeight in the markup, so the
        // window still fits. A display that names no primary screen (Xvfb) is measured by its first.
        if ((Screens.Primary ?? Screens.All[0]).Bounds.Height < 1080)
        {
            Height = 740;
        }
        else
        {
            Height = 800;
        }
        this.InitializeComponent();
        Loaded += (s, e) => { PageLoadedInformer.WindowLoaded(); };

        RenderOptions.SetBitmapInterpolationMode(this, BitmapInterpolationMode.HighQuality);

        PositionBorder.PointerPressed += PositionBorder_PointerPressed;
        PositionBorder.PointerMoved += PositionBorder_PointerMoved;
        PositionBorder.PointerReleased += PositionBorder_PointerReleased;
        // Lets backend code close this window without referencing the view.
        CustomWindowProvider.CloseDesktopApp = () => Close();
        CurrentMainWindow = this;
    }

    private void PositionBorder_PointerReleased(object sender, PointerReleasedEventArgs e)
    {
        _mouseDownForWindowMoving = false;
    }

    private void PositionBorder_PointerMoved(object sender, PointerEventArgs e)
    {
        if (!_mouseDownForWindowMoving) return;

        PointerPoint currentPoint = e.GetCurrentPoint(this);
        // Both points are taken relative to this window, so the delta is how far the pointer has
        // moved since the press; scaled to desktop pixels and added to Position, it keeps the
        // press point under the cursor. Casting to int truncates fractions.
        Position = new PixelPoint(Position.X + (int)((currentPoint.Position.X - _originalPoint.Position.X) * DesktopScaling),
            Position.Y + (int)((currentPoint.Position.Y - _originalPoint.Position.Y) * DesktopScaling));
    }

    private void PositionBorder_PointerPressed(object sender, PointerPressedEventArgs e)
    {
        // A maximized or fullscreen window is not dragged, so no drag starts.
        if (WindowState == WindowState.Maximized || WindowState == WindowState.FullScreen)
            return;

        _mouseDownForWindowMoving = true;
        _originalPoint = e.GetCurrentPoint(this);
    }

    private Border PositionBorder;

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
        PositionBorder = this.FindControl<Border>("PositionBorder");
    }
}
