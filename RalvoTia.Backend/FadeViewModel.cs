/*
 * Wraps one FadeSetting for editing. Each property reads or writes a byte-backed field of the
 * setting, but only BlinkEnabled raises a change notification and calls the optional onChange
 * callback.
 */
namespace RalvoTia.Backend
{
    public class FadeViewModel : BaseViewModel
    {
        private FadeSetting source;
        private Action OnChange;
        public ColourViewModel BlinkColourVM { get; set; }
        public ColourViewModel MainColourVM { get; }
        public int[] SpeedValues { get; set; }

        public bool IsFadeIn { get; }
        public bool IsActive { get; set; }

        public int Speed
        {
            get => source.Increment.Value;
            set => source.Increment.Value = (byte)value;
        }
        public int BlinkEnabled
        {
            get => source.BlinkEnabled.Value;
            set { source.BlinkEnabled.Value = (byte)value; OnPropertyChanged(); OnChange?.Invoke(); }
        }
        public int BlinkStart
        {
            get => source.BlinkStart.Value;
            set => source.BlinkStart.Value = (byte)value;
        }
        public int BlinkMid
        {
            get => source.BlinkMid.Value;
            set => source.BlinkMid.Value = (byte)value;
        }
        public int BlinkEnd
        {
            get => source.BlinkEnd.Value;
            set => source.BlinkEnd.Value = (byte)value;
        }

        public FadeViewModel(FadeSetting fade, ColourViewModel mainColour, bool isFadeIn, Action onChange = null)
        {
            source = fade;
            BlinkColourVM = new ColourViewModel(fade.BlinkColour);
            // The main colour editor is supplied by the caller, while the blink colour editor is
            // built here from the setting's blink colour.
            MainColourVM = mainColour;
            IsFadeIn = isFadeIn;
            // Both lists hold the same speed options in a different order: fade-in lists 0 last,
            // fade-out lists it first.
            if (IsFadeIn)
                SpeedValues = new int[] { 1, 2, 3, 5, 10, 0 };
            else
                SpeedValues = new int[] { 0, 1, 2, 3, 5, 10 };
            OnChange = onChange;
            // Every new instance starts active.
            IsActive = true;
        }
    }
}
