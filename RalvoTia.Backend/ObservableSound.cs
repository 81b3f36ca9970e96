using System.Windows.Input;

namespace RalvoTia.Backend
{
    /// <summary>
    /// One sound of the sound font, shown in lists and played on the saber.
    /// </summary>
    public class ObservableSound : BaseViewModel
    {
        public Sound Source { get; }
        public string Name => Source.Name;
        public bool CanPlay => Source.CanPlay;
        public ICommand PlayCommand { get; }
        public ColourViewModel[] Colours { get; }

        /// <summary>
        /// The flash event (clash, deflect or tackle) the sound plays for; null for other sounds.
        /// </summary>
        public FlashSetting FlashEvent { get; }

        public int Volume
        {
            get => Source.Volume;
            set { Source.Volume = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// The sound's own (adaptive) flash timing.
        /// </summary>
        public int Speed
        {
            get => Source.Flash.Timing.Value;
            set { Source.Flash.Timing.Value = (byte)value; OnPropertyChanged(); OnPropertyChanged("SpeedIndex"); }
        }

        /// <summary>
        /// The icon for the speed value nearest Speed, in the order flash, hare, snail (fast to slow).
        /// </summary>
        public int SpeedIndex
        {
            get
            {
                var values = FlashViewModel.SpeedValues;
                var nearest = values.OrderBy(v => Math.Abs(v - Speed)).First();
                return values.Length - 1 - Array.IndexOf(values, nearest);
            }
        }

        public ObservableSound(Sound sound, FlashSetting flashEvent = null)
        {
            Source = sound;
            FlashEvent = flashEvent;
            PlayCommand = new BaseCommand((o) => Play());
            Colours = Source.Flash.Colours.Select(c => new ColourViewModel(c)).ToArray();
        }

        /// <summary>
        /// A sound of a flash event also shows the flash the saber shows with it: the sound's own in
        /// adaptive mode, the event's one flash in static mode.
        /// </summary>
        private void Play()
        {
            Saber.PlaySound(Source);
            if (FlashEvent != null)
                Saber.PreviewFlash((FlashMode)FlashEvent.Type.Value == FlashMode.Animate ? Source.Flash : FlashEvent.Flash);
        }

        public override string ToString() => Name;
    }
}
