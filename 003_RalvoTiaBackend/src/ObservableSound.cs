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

        public int Volume
        {
            get => Source.Volume;
            set { Source.Volume = value; OnPropertyChanged(); }
        }

        public ObservableSound(Sound sound)
        {
            Source = sound;
            PlayCommand = new BaseCommand((o) => Saber.PlaySound(Source));
        }

        public override string ToString() => Name;
    }
}
