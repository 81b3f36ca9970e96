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
            set { source.ColourSource.Value = (byte)value; OnPropertyChanged(); }
        }

        public IlluminationViewModel(IlluminationSetting setting)
        {
            source = setting;
            ColourVM = new ColourViewModel(setting.StaticColour);
            PulseVM = new PulseViewModel(setting);
            EffectVM = new ColourEffectViewModel(setting.Effect);
        }
    }
}
