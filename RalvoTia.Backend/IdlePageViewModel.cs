/*
 * Backs the idle page, wrapping the current preset's blade illumination, dynamic colour and blade
 * boost for binding.
 */
namespace RalvoTia.Backend
{
    public class IdlePageViewModel : BaseViewModel
    {
        public IlluminationViewModel BladeIlluminationVM { get; }

        public ColourViewModel DynamicColourVM { get; }

        public int BladeBoostEnabled
        {
            get => Saber.CurrentPreset.BladeBoostEnabled.Value;
            // This setter raises no change event.
            set => Saber.CurrentPreset.BladeBoostEnabled.Value = (byte)value;
        }

        /// <summary>
        /// Blade boost is hidden when Saber.Version is "2.1".
        /// </summary>
        public bool BladeBoostVisible => Saber.Version != "2.1";

        public int DynamicColourEnabled
        {
            get => Saber.CurrentPreset.DynamicColour.Enabled.Value;
            set
            {
                Saber.CurrentPreset.DynamicColour.Enabled.Value = (byte)value;
                OnPropertyChanged("DynamicColourEnabled");
            }
        }

        public IdlePageViewModel()
        {
            DynamicColourVM = new ColourViewModel(Saber.CurrentPreset.DynamicColour.Colour);
            BladeIlluminationVM = new IlluminationViewModel(Saber.CurrentPreset.BladeIllumination);

            // On any other version, a stored blade boost above 1 is cut to 1 when the page is
            // built, e.g. 2 becomes 1. On "2.1" the value is left as it is.
            if (Saber.Version != "2.1" && BladeBoostEnabled > 1) BladeBoostEnabled = 1;
        }
    }
}
