/*
 * Adds a desktop startup splash to the shared shell view model. When the main view loads, it opens
 * the hamburger menu, cycles through three pages, closes the menu, grows and then collapses the
 * logo, and fades the splash to zero opacity. Only then does it call the base handler, which
 * subscribes to device detection and starts the polling timer.
 */
using Avalonia.Threading;
using RalvoTia.Backend;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace QuaraLin
{
    public class DesktopMainViewModel : MainViewModel
    {
        double splashOpacity = 1;
        double logoWidth = 150;

        public ICommand CloseAppCommand { get; }

        public double SplashOpacity
        {
            get { return splashOpacity; }
            set
            {
                splashOpacity = value;
                OnPropertyChanged(nameof(SplashOpacity));
            }
        }

        public double LogoWidth
        {
            get { return logoWidth; }
            set
            {
                logoWidth = value;
                OnPropertyChanged(nameof(LogoWidth));
            }
        }

        public DesktopMainViewModel()
        {
            CloseAppCommand = new BaseCommand(o=> 
            {
                CustomWindowProvider.CloseDesktopApp();
            });
        }

        /// <summary>
        /// The awaited delays add up to 1200 ms (100+100+100+100+500+100+200), so device detection
        /// and polling start at least 1.2 s after the view loads. Each step's property change is
        /// raised before the next delay.
        /// </summary>
        protected override async void OnMainViewLoaded()
        {
            IsHamburgerOpen = true;

            await Task.Delay(100);
            CurrentPageVM = new SwingPageViewModel();
            await Task.Delay(100);
            CurrentPageVM = new FadePageViewModel();
            await Task.Delay(100);
            CurrentPageVM = new ClashPageViewModel();

            await Task.Delay(100);
            IsHamburgerOpen = false;

            await Task.Delay(500);
            LogoWidth = 200;
            await Task.Delay(100);
            LogoWidth = 0;

            await Task.Delay(200);
            SplashOpacity = 0;
            // Runs last, so detection and the connection popup cannot start while the splash
            // sequence is still running.
            base.OnMainViewLoaded();
        }

    }
}
