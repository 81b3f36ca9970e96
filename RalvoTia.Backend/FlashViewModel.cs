namespace RalvoTia.Backend
{
    /// <summary>
    /// A flash event (clash, deflect or tackle): its flash mode, its one flash and its sound set.
    /// </summary>
    public class FlashViewModel : BaseViewModel
    {
        private readonly FlashSetting source;

        public string Name { get; }
        public string Help { get; }
        public bool CanPlay { get; }
        public SoundSetViewModel SoundSetVM { get; }
        public ColourViewModel[] Colours { get; }

        /// <summary>
        /// The flash timings the three speed buttons write, slow (snail) to fast (flash).
        /// </summary>
        public static int[] SpeedValues { get; } = { 8, 4, 2 };

        public FlashMode Mode
        {
            get => (FlashMode)source.Type.Value;
            set { source.Type.Value = (byte)value; OnPropertyChanged(); }
        }

        public int Speed
        {
            get => source.Flash.Timing.Value;
            set { source.Flash.Timing.Value = (byte)value; OnPropertyChanged(); }
        }

        public FlashViewModel(FlashSetting flash, List<Sound> sounds, string name, string help, bool canPlay)
        {
            source = flash;
            Name = name;
            Help = help;
            CanPlay = canPlay;
            SoundSetVM = new SoundSetViewModel(flash.Sounds, sounds, flash);
            Colours = flash.Flash.Colours.Select(c => new ColourViewModel(c)).ToArray();
        }
    }
}
