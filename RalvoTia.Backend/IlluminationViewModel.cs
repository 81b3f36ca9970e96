namespace RalvoTia.Backend
{
    /// <summary>
    /// One illumination: colour source 0 shows the static colour, 1 the pulse.
    /// </summary>
    public class IlluminationViewModel : BaseViewModel
    {
        private readonly IlluminationSetting source;

        public ColourViewModel ColourVM { get; }
        public PulseViewModel PulseVM { get; }
        public ColourEffectViewModel EffectVM { get; }

        public int ColourSource
        {
            get => source.ColourSource.Value;
            set { source.ColourSource.Value = (byte)value; OnPropertyChanged(); OnPropertyChanged("SourceVM"); }
        }

        /// <summary>
        /// The view model of the current colour source: ColourVM for static (0), PulseVM for pulse (1).
        /// </summary>
        public BaseViewModel SourceVM => ColourSource == 1 ? PulseVM : ColourVM;

        public IlluminationViewModel(IlluminationSetting setting)
        {
            source = setting;
            ColourVM = new ColourViewModel(setting.StaticColour);
            PulseVM = new PulseViewModel(setting);
            EffectVM = new ColourEffectViewModel(setting.Effect);
        }
    }
}
