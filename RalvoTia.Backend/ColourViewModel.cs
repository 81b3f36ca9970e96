using System.Windows.Input;

namespace RalvoTia.Backend
{
    /// <summary>
    /// Edits one ColourSetting; every channel writes through it, so a change uploads at once.
    /// OnColourChanged follows every change, OnColourManuallySet only the user's own edits.
    /// </summary>
    public class ColourViewModel : BaseViewModel
    {
        private readonly ColourSetting source;

        public event Action OnColourChanged;
        public event Action OnColourManuallySet;

        public ICommand StartEditCommand { get; }

        public int R
        {
            get => source.R;
            set { source.R = value; Changed(true); }
        }
        public int G
        {
            get => source.G;
            set { source.G = value; Changed(true); }
        }
        public int B
        {
            get => source.B;
            set { source.B = value; Changed(true); }
        }
        public int W
        {
            get => source.W;
            set { source.W = value; Changed(true); }
        }

        /// <summary>
        /// The colour without white, as the colour wheel shows and sets it; W stays as it is.
        /// </summary>
        public System.Drawing.Color Colour
        {
            get => System.Drawing.Color.FromArgb(R, G, B);
            set => SetColour(value.R, value.G, value.B, (byte)W, true);
        }

        public string Hex => "#" + R.ToString("X2") + G.ToString("X2") + B.ToString("X2");

        public int MaxTotal => source.MaxTotal;
        public bool RGBOnly => source.RGBOnly;

        public ColourViewModel(ColourSetting setting)
        {
            source = setting;
            StartEditCommand = new BaseCommand((o) => CustomWindowProvider.ModifyEditableVM(new EditColourViewModel(this)));
        }

        /// <summary>
        /// A colour of its own that never uploads, as used for pulse gradients.
        /// </summary>
        public ColourViewModel(byte r, byte g, byte b, byte w) : this(new ColourSetting(1337))
        {
            SetColour(r, g, b, w);
        }

        public void SetColour(byte r, byte g, byte b, byte w, bool manually = false)
        {
            source.SetColour(r, g, b, w);
            Changed(manually);
        }

        /// <summary>
        /// R, G, B, W: the order of a pulse waypoint.
        /// </summary>
        public byte[] ToArray()
        {
            return new byte[] { (byte)R, (byte)G, (byte)B, (byte)W };
        }

        /// <summary>
        /// A colour changed in its setting, not through this view model, is shown again.
        /// </summary>
        public override void Refresh() => Changed(false);

        private void Changed(bool manually)
        {
            // One channel may scale the others down, so every property is announced.
            OnPropertyChanged("");
            OnColourChanged?.Invoke();
            if (manually) OnColourManuallySet?.Invoke();
        }
    }
}
