/*
 * Binds the current preset's clash sensitivity and crystal clash binding, plus the general double
 * accelerometer range flag, and builds a flash editor for the clash effect from the preset's clash
 * setting and clash sounds.
 */
namespace RalvoTia.Backend
{
    public class ClashPageViewModel : BaseViewModel
    {
        public FlashViewModel FlashVM { get; }
        public int Sensitivity
        {
            get => Saber.CurrentPreset.ClashSensitivity.Value;
            // Unlike CrystalClashBind, this setter raises no change notification.
            set { Saber.CurrentPreset.ClashSensitivity.Value = (byte)value; }
        }
        /// <summary>
        /// False only for the version strings 3.0 and 3.0C; any other version shows the double
        /// range option.
        /// </summary>
        public bool DoubleVisible => Saber.Version != "3.0" && Saber.Version != "3.0C";
        public int CrystalClashBind
        {
            get => Saber.CurrentPreset.CrystalOn.ClashBind.Value;
            set { Saber.CurrentPreset.CrystalOn.ClashBind.Value = (byte)value; OnPropertyChanged(); }
        }

        public int DoubleAccelerometerRangeEnabled
        {
            get => Saber.GeneralSettings.DoubleAccelerometerRangeEnabled.Value;
            set { Saber.GeneralSettings.DoubleAccelerometerRangeEnabled.Value = (byte)value; }
        }

        public ClashPageViewModel()
        {
            FlashVM = new FlashViewModel(Saber.CurrentPreset.Clash, Saber.CurrentPreset.SoundFont.Clashes, AppModel.ClashMessage, AppModel.FlashHelpMessage, true);
        }
    }
}
