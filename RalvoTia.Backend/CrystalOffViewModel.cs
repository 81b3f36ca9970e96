/*
 * Binds the crystal-off section of the current preset to the view. Each value property reads and
 * writes a byte setting of Saber.CurrentPreset.CrystalOff and announces its own change. Source
 * looks up the current preset on every access, so these properties follow a preset switch.
 * IlluminationVM and FadeVM are built once in the constructor, so they stay on the settings of the
 * preset that was current at that time.
 */
using System.Windows.Input;

namespace RalvoTia.Backend
{
    /// <summary>
    /// Crystal while the blade is off: its illumination, brightness, transition and fade, with a
    /// preview of the transition on the saber.
    /// </summary>
    public class CrystalOffViewModel : BaseViewModel
    {
        private SaberOffCrystalSetting Source => Saber.CurrentPreset.CrystalOff;

        public IlluminationViewModel IlluminationVM { get; }
        public FadeViewModel FadeVM { get; }
        public ICommand PreviewCommand { get; }

        public int Enabled
        {
            get => Source.Enabled.Value;
            // The int from the view is cast to byte, which in the default unchecked context keeps
            // only the low 8 bits, so 256 is stored as 0.
            set { Source.Enabled.Value = (byte)value; OnPropertyChanged(); }
        }

        public int Intensity
        {
            get => Source.Intensity.Value;
            set { Source.Intensity.Value = (byte)value; OnPropertyChanged(); }
        }

        public int TransitionType
        {
            get => Source.TransitionType.Value;
            set { Source.TransitionType.Value = (byte)value; OnPropertyChanged(); }
        }

        public int MorphDuration
        {
            get => Source.MorphDuration.Value;
            set { Source.MorphDuration.Value = (byte)value; OnPropertyChanged(); }
        }

        public int TransitionDelay
        {
            get => Source.TransitionDelay100ms.Value;
            // DelaySeconds is derived from this value, so it is announced as well; for example, 25
            // reads as 2.5 seconds.
            set { Source.TransitionDelay100ms.Value = (byte)value; OnPropertyChanged(); OnPropertyChanged("DelaySeconds"); }
        }

        /// <summary>
        /// TransitionDelay in seconds; it counts 100 ms units.
        /// </summary>
        public double DelaySeconds => TransitionDelay / 10.0;

        public CrystalOffViewModel()
        {
            IlluminationVM = new IlluminationViewModel(Source.Illumination);
            // FadeVM is handed the illumination's ColourVM, so IlluminationVM has to be built
            // before it.
            FadeVM = new FadeViewModel(Source.FadeIn, IlluminationVM.ColourVM, true);
            PreviewCommand = new BaseCommand((o) => Saber.Interaction.PreviewCrystalOffFadeIn());
        }
    }
}
