/*
 * Backs the swing page: the choice between static, dynamic and smooth swing panels, plus the
 * current preset's hum sound and general volume. SwingType is a byte where 0 is static, 1 is
 * dynamic and 2 or more is smooth; SwingTypeDisplay folds 3 and above into 2 for the view. The
 * three panel view models are made once, and SelectedSwingVM holds the one shown, set by the
 * constructor from SwingType and by ChangeTypeCommand.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace RalvoTia.Backend
{
    public class SwingPageViewModel : BaseViewModel
    {
        private object selectedSwingVM;

        public StaticSwingViewModel StaticVM { get; }
        public DynamicSwingViewModel DynamicVM { get; }
        public SmoothSwingViewModel SmoothVM { get; }

        public ICommand ChangeTypeCommand { get; }

        public List<Sound> AllHums => Saber.CurrentPreset.SoundFont.Hums;

        public int SwingTypeDisplay
        {
            get
            {
                // For example, a stored 3 shows as 2, the smooth choice, while 0 to 2 pass through
                // unchanged.
                if (Saber.CurrentPreset.SwingType.Value >= 3) return 2;
                else return Saber.CurrentPreset.SwingType.Value;
            }
        }

        public object SelectedSwingVM
        {
            get => selectedSwingVM;
            set
            {
                selectedSwingVM = value;
                OnPropertyChanged("SelectedSwingVM");
            }
        }

        public Sound SelectedHumSound
        {
            // The hum is looked up by ID in the current sound font; a null selection is ignored on
            // write.
            get => Saber.CurrentPreset.SoundFont.GetSoundByID(Saber.CurrentPreset.Hum.ID);
            set
            {
                if (value != null) Saber.CurrentPreset.Hum.ID = value.ID;
            }
        }

        public int GeneralVolume
        {
            get => Saber.CurrentPreset.SoundVolume.Level;
            set
            {
                // Only levels 0 to 3 are accepted; any other value is dropped without an event.
                if (value >= 0 && value < 4)
                {
                    Saber.CurrentPreset.SoundVolume.Level = value;
                    OnPropertyChanged("GeneralVolume");
                }
            }
        }

        public SwingPageViewModel()
        {
            StaticVM = new StaticSwingViewModel();
            DynamicVM = new DynamicSwingViewModel();
            SmoothVM = new SmoothSwingViewModel();

            // The constructor sets the field rather than the property, so no change event fires
            // during construction.
            if (Saber.CurrentPreset.SwingType.Value >= 2) selectedSwingVM = SmoothVM;
            else if (Saber.CurrentPreset.SwingType.Value == 1) selectedSwingVM = DynamicVM;
            else selectedSwingVM = StaticVM;

            ChangeTypeCommand = new BaseCommand(ChangeType);
        }

        private void ChangeType(object obj)
        {
            // Switching the panel writes 0, 1 or 2; a stored value above 2 (smooth with accent
            // swing) is overwritten once another type is chosen, and kept when smooth is chosen
            // again.
            SelectedSwingVM = obj;

            if (obj is StaticSwingViewModel) Saber.CurrentPreset.SwingType.Value = 0;
            else if (obj is DynamicSwingViewModel) Saber.CurrentPreset.SwingType.Value = 1;
            else if (obj is SmoothSwingViewModel && Saber.CurrentPreset.SwingType.Value < 2) Saber.CurrentPreset.SwingType.Value = 2;
            // Raised after the write, so the display reflects the type that was stored.
            OnPropertyChanged("SwingTypeDisplay");
        }
    }
}
