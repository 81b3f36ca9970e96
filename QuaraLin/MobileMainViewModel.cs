/*
 * Mobile variant that sends the platform back button to OnBackPressed and flags the window
 * provider as mobile.
 */
namespace QuaraLin
{
    public class MobileMainViewModel : MainViewModel
    {


        public MobileMainViewModel()
        {
            PageLoadedInformer.BackButtonPressed += OnBackPressed;
            RalvoTia.Backend.CustomWindowProvider.IsMobile = true;
        }
    }
}
