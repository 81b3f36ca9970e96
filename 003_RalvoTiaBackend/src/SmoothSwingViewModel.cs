using System.Windows.Input;

namespace RalvoTia.Backend
{
    /// <summary>
    /// Smooth swing: its sensitivity and sound set, the accent swing (the whirl settings) and the
    /// advanced settings overlay.
    /// </summary>
    public class SmoothSwingViewModel : BaseViewModel
    {
        public SoundSetViewModel SoundSetVM { get; }
        public SoundSetViewModel AccentSoundSetVM { get; }
        public ICommand OpenAdvancedCommand { get; }

        public int Sensitivity
        {
            get => Saber.CurrentPreset.SmoothSwing.Sensitivity.Value;
            set { Saber.CurrentPreset.SmoothSwing.Sensitivity.Value = (byte)value; OnPropertyChanged(); }
        }

        public int AccentSwingEnabled
        {
            get => Saber.CurrentPreset.StaticSwing.Whirl.Enabled.Value;
            set { Saber.CurrentPreset.StaticSwing.Whirl.Enabled.Value = (byte)value; OnPropertyChanged(); }
        }

        public int AccentSwingThreshold
        {
            get => Saber.CurrentPreset.StaticSwing.Whirl.Threshold.Value;
            set { Saber.CurrentPreset.StaticSwing.Whirl.Threshold.Value = (byte)value; OnPropertyChanged(); }
        }

        public SmoothSwingViewModel()
        {
            SoundSetVM = new SoundSetViewModel(Saber.CurrentPreset.SmoothSwing.Sounds, Saber.CurrentPreset.SoundFont.SmoothSwings);
            AccentSoundSetVM = new SoundSetViewModel(Saber.CurrentPreset.StaticSwing.Whirl.Sounds, Saber.CurrentPreset.SoundFont.Whirls);
            OpenAdvancedCommand = new BaseCommand((o) => CustomWindowProvider.ModifyEditableVM(new AdvancedSmoothSwingViewModel()));
        }
    }
}
