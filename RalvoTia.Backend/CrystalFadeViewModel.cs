/*
 * Backs the crystal power-on or power-off fade editor, which either edits its own fade or is bound
 * to the blade fade. fadeBind holds that choice as a byte where 1 means bound; FadeVM then shows
 * the blade fade as inactive and FadeVMEnabled is false. FadeVM is rebuilt on every read, so
 * raising its change event, as CrystalFadeBind and ReloadFadeVM do, makes the view pick up new
 * fade or colour choices.
 */
namespace RalvoTia.Backend
{
    public class CrystalFadeViewModel : BaseFadeViewModel
    {
        private SingleByteSetting fadeBind;
        private FadeSetting bladeFade;

        public int CrystalFadeBind
        {
            get => fadeBind.Value;
            set
            {
                fadeBind.Value = (byte)value;
                OnPropertyChanged("CrystalFadeBind");
                OnPropertyChanged("FadeVM");
                OnPropertyChanged("FadeVMEnabled");
            }
        }

        /// <summary>
        /// The crystal fade is editable only when it is not bound to the blade fade, as FadeVM's
        /// IsActive.
        /// </summary>
        public bool FadeVMEnabled => fadeBind.Value != 1;

        public override FadeViewModel FadeVM
        {
            get
            {
                FadeSetting targetFade;
                if (fadeBind.Value == 1) targetFade = bladeFade;
                else targetFade = fadeSetting;

                ColourViewModel targetColour;
                // The preview colour follows the crystal's BindToMainColour byte: 1 uses the blade
                // static colour, any other value uses the crystal's own static colour.
                if (Saber.CurrentPreset.CrystalOn.BindToMainColour.Value == 1) targetColour = new ColourViewModel(Saber.CurrentPreset.BladeIllumination.StaticColour);
                else targetColour = new ColourViewModel(Saber.CurrentPreset.CrystalOn.Illumination.StaticColour);
                // No change callback is passed here, unlike the blade fade.
                FadeViewModel toReturn = new FadeViewModel(targetFade, targetColour, IsFadeIn, null);

                if (fadeBind.Value == 1) toReturn.IsActive = false;

                return toReturn;
            }
        }

        public CrystalFadeViewModel(FadeSetting fadeSetting, SingleByteSetting fadeBind, FadeSetting bladeFade, bool fadeIn) : base(fadeSetting, fadeIn)
        {
            this.fadeBind = fadeBind;
            this.bladeFade = bladeFade;

            NameMessage = fadeIn ? AppModel.PowerOnCrystalMessage : AppModel.PowerOffCrystalMessage;
        }

        /// <summary>
        /// Lets callers refresh the preview after something FadeVM reads, such as the crystal
        /// colour binding, has changed elsewhere.
        /// </summary>
        public void ReloadFadeVM()
        {
            OnPropertyChanged("FadeVM");
        }
    }
}
