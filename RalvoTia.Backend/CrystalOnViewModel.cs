namespace RalvoTia.Backend
{
    /// <summary>
    /// Crystal while the blade is on: its own illumination, or the blade's when bound to the main
    /// colour.
    /// </summary>
    public class CrystalOnViewModel : BaseViewModel
    {
        public IlluminationViewModel IlluminationVM { get; }
        public IlluminationViewModel BladeIlluminationVM { get; }

        public int BindToMainColour
        {
            get => Saber.CurrentPreset.CrystalOn.BindToMainColour.Value;
            set { Saber.CurrentPreset.CrystalOn.BindToMainColour.Value = (byte)value; OnPropertyChanged(); }
        }

        public CrystalOnViewModel()
        {
            IlluminationVM = new IlluminationViewModel(Saber.CurrentPreset.CrystalOn.Illumination);
            BladeIlluminationVM = new IlluminationViewModel(Saber.CurrentPreset.BladeIllumination);
        }
    }
}
