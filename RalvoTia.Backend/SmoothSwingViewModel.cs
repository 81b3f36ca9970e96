using System.Windows.Input;

namespace RalvoTia.Backend
{
    /// <summary>
    /// Smooth swing: its sensitivity and sound set, the accent swing (swing type 3, with the static
    /// swing's sensitivity and sounds) and the advanced settings overlay.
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

        /// <summary>
        /// Accent swing is swing type 3: smooth swing that plays a static swing sound above the
        /// threshold. Turning it off goes back to plain smooth swing (2).
        /// </summary>
        public bool AccentSwingEnabled
        {
            get => Saber.CurrentPreset.SwingType.Value == 3;
            set { Saber.CurrentPreset.SwingType.Value = (byte)(value ? 3 : 2); OnPropertyChanged(); }
        }

        /// <summary>
        /// The threshold is the static swing's sensitivity.
        /// </summary>
        public int AccentSwingThreshold
        {
            get => Saber.CurrentPreset.StaticSwing.Sensitivity.Value;
            set { Saber.CurrentPreset.StaticSwing.Sensitivity.Value = (byte)value; OnPropertyChanged(); }
        }

        public SmoothSwingViewModel()
        {
            SoundSetVM = new SoundSetViewModel(Saber.CurrentPreset.SmoothSwing.Sounds, Saber.CurrentPreset.SoundFont.SmoothSwings);
            AccentSoundSetVM = new SoundSetViewModel(Saber.CurrentPreset.StaticSwing.Sounds, Saber.CurrentPreset.SoundFont.Swings);
            OpenAdvancedCommand = new BaseCommand((o) => CustomWindowProvider.ModifyEditableVM(new AdvancedSmoothSwingViewModel()));
        }
    }
}
