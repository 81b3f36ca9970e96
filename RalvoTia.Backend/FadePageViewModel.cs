/*
 * Coordinates the fade page: two blade fade editors, two crystal fade editors for the current
 * preset, and one preview command chosen by SelectedFadeType. The blade editors get
 * RefreshCrystals as a callback, which tells the crystal editors to reload their fade view models.
 * Changing the fade type refreshes both crystal editors.
 */
using System.Windows.Input;

namespace RalvoTia.Backend
{
    public class FadePageViewModel : BaseViewModel
    {
        private int selectedFadeType;

        /// <summary>
        /// Kept private and reached only through PreviewCommand.
        /// </summary>
        private ICommand FadeInPreviewCommand { get; }
        private ICommand FadeOutPreviewCommand { get; }

        public int SelectedFadeType
        {
            get => selectedFadeType;
            set
            {
                selectedFadeType = value;
                OnPropertyChanged();
                // PreviewCommand depends on the selected type, so its change is announced too.
                OnPropertyChanged("PreviewCommand");
                CrystalFadeInVM.Refresh();
                CrystalFadeOutVM.Refresh();
            }
        }

        public BladeFadeViewModel FadeInVM { get; }
        public BladeFadeViewModel FadeOutVM { get; }
        public CrystalFadeViewModel CrystalFadeInVM { get; }
        public CrystalFadeViewModel CrystalFadeOutVM { get; }
        public ICommand PreviewCommand
        {
            get
            {
                // Types 0 and 2 preview the fade-in, and types 1 and 3 preview the fade-out; any
                // other value binds no command.
                if (SelectedFadeType == 0 || SelectedFadeType == 2) return FadeInPreviewCommand;
                else if (SelectedFadeType == 1 || SelectedFadeType == 3) return FadeOutPreviewCommand;
                else return null;
            }
        }

        public FadePageViewModel()
        {
            FadeInPreviewCommand = new BaseCommand(o => Saber.PreviewCurrentFadeIn());
            FadeOutPreviewCommand = new BaseCommand(o => Saber.PreviewCurrentFadeOut());
            FadeInVM = new BladeFadeViewModel(Saber.CurrentPreset.FadeIn, Saber.CurrentPreset.SoundFont.PowerOns, Saber.CurrentPreset.FadeInSoundID, true, RefreshCrystals);
            FadeOutVM = new BladeFadeViewModel(Saber.CurrentPreset.FadeOut, Saber.CurrentPreset.SoundFont.PowerOffs, Saber.CurrentPreset.FadeOutSoundID, false, RefreshCrystals);
            // Each crystal editor also receives the matching blade fade setting of the preset.
            CrystalFadeInVM = new CrystalFadeViewModel(Saber.CurrentPreset.CrystalOn.FadeIn, Saber.CurrentPreset.CrystalOn.FadeInBind, Saber.CurrentPreset.FadeIn, true);
            CrystalFadeOutVM = new CrystalFadeViewModel(Saber.CurrentPreset.CrystalOn.FadeOut, Saber.CurrentPreset.CrystalOn.FadeOutBind, Saber.CurrentPreset.FadeOut, false);
        }

        void RefreshCrystals()
        {
            CrystalFadeInVM.ReloadFadeVM();
            CrystalFadeOutVM.ReloadFadeVM();
        }
    }
}
