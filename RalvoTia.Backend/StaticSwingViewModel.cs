/*
 * Binds the static swing settings of the current preset: sensitivity and whirl values are byte
 * settings read through Source on each access, and two sound-set view models choose from the sound
 * font's swing and whirl sounds.
 */
namespace RalvoTia.Backend
{
    /// <summary>
    /// Static swing: a sensitivity and a swing sound set, with the whirl and its own sounds.
    /// </summary>
    public class StaticSwingViewModel : BaseViewModel
    {
        private StaticSwingSetting Source => Saber.CurrentPreset.StaticSwing;

        public SoundSetViewModel SoundSetVM { get; }
        public SoundSetViewModel WhirlSoundSetVM { get; }

        /// <summary>
        /// This is the same setting that SmoothSwingViewModel edits as AccentSwingThreshold, so a
        /// change on either view changes both.
        /// </summary>
        public int Sensitivity
        {
            get => Source.Sensitivity.Value;
            set { Source.Sensitivity.Value = (byte)value; OnPropertyChanged(); }
        }

        public int WhirlEnabled
        {
            get => Source.Whirl.Enabled.Value;
            set { Source.Whirl.Enabled.Value = (byte)value; OnPropertyChanged(); }
        }

        public int WhirlThreshold
        {
            get => Source.Whirl.Threshold.Value;
            set { Source.Whirl.Threshold.Value = (byte)value; OnPropertyChanged(); }
        }

        public StaticSwingViewModel()
        {
            // SmoothSwingViewModel also builds a sound set over Source.Sounds, so accent swing and
            // static swing share one list of sounds.
            SoundSetVM = new SoundSetViewModel(Source.Sounds, Saber.CurrentPreset.SoundFont.Swings);
            WhirlSoundSetVM = new SoundSetViewModel(Source.Whirl.Sounds, Saber.CurrentPreset.SoundFont.Whirls);
        }
    }
}
