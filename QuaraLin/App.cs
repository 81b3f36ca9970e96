/*
 * Starts the Avalonia application by loading its XAML, then choosing the root UI from the
 * lifetime: a desktop main window or a single main view, each given a new view model as its data
 * context.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Media;
using Avalonia.Themes.Fluent;
using Avalonia.Markup.Xaml;

namespace QuaraLin
{
    public class App : Application
    {
        public override void Initialize()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public override void OnFrameworkInitializationCompleted()
        {
            // The desktop lifetime is checked first; if neither lifetime matches, no root view is
            // set.
            if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            {
                desktop.MainWindow = new MainDesktopView
                {
                    DataContext = new DesktopMainViewModel(),
                };
            }
            else if (ApplicationLifetime is ISingleViewApplicationLifetime singleViewPlatform)
            {
                singleViewPlatform.MainView = new MainMobileView
                {
                    DataContext = new MobileMainViewModel()
                };
            }

            base.OnFrameworkInitializationCompleted();
        }
    }
}
