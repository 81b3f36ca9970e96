/*
 * Edits saber-wide settings: volume, automatic shutdown and gesture menu timing, crystal low-power
 * mode and RGBW colour calibration. Most properties write straight to Saber.GeneralSettings. The
 * calibration commands take a channel letter as their parameter and act on the matching channel of
 * ColourVM, which wraps the preset's static colour. Typing Debug into Password reveals the debug
 * section, and the battery and Vcc readings are captured once at construction.
 */
using System.Windows.Input;

namespace RalvoTia.Backend
{
    public class SaberSettingsViewModel : EditableViewModel
    {
        public ColourViewModel ColourVM { get; private set; }
        public bool DebugVisible => Password == "Debug";
        public string Password
        {
            get => password;
            set { password = value; OnPropertyChanged(); OnPropertyChanged("DebugVisible"); }
        }
        public int GlobalVolumeModifier
        {
            get => Saber.GeneralSettings.GlobalVolumeModifier.Value;
            set { Saber.GeneralSettings.GlobalVolumeModifier.Value = (byte)value; OnPropertyChanged(); }
        }
        public int AutomaticTurnOffTime
        {
            get => Saber.GeneralSettings.AutomaticShutdownTime10s.Value; 
            set
            {
                // Values 0 to 30 are stored and others are ignored; the display value is refreshed
                // either way.
                if (value >= 0 && value <= 30)
                    Saber.GeneralSettings.AutomaticShutdownTime10s.Value = (byte)value;
                OnPropertyChanged();
                OnPropertyChanged("AutomaticTurnOffTimeDisplay");
            }
        }
        /// <summary>
        /// Ten times the stored value: a stored 6 shows as 60.
        /// </summary>
        public int AutomaticTurnOffTimeDisplay => Saber.GeneralSettings.AutomaticShutdownTime10s.Value * 10;
        
        public int GestureMenuAllowedTime
        {
            get => Saber.GeneralSettings.GestureMenuAutoDisable1s.Value; 
            set {
                // 1 to 30 are stored, anything below 1 is clamped to 1, and anything above 30 is
                // ignored.
                if (value > 0 && value <= 30)
                    Saber.GeneralSettings.GestureMenuAutoDisable1s.Value = (byte)value;
                else if (value < 1)
                    Saber.GeneralSettings.GestureMenuAutoDisable1s.Value = 1;

                OnPropertyChanged();
            }
        }
        public bool CrystalLowPowerModeEnabled
        {
            // Only a stored 1 reads as true; any other byte reads as false.
            get => Saber.GeneralSettings.CrystalLowPowerModeEnabled.Value == 1;
            set { if(value)
                    Saber.GeneralSettings.CrystalLowPowerModeEnabled.Value = 1;
                else
                    Saber.GeneralSettings.CrystalLowPowerModeEnabled.Value = 0;
                OnPropertyChanged();
            }
        }

        public ICommand SetColourCalibrationCommand { get; }
        public ICommand ResetColourCalibrationCommand { get; }
        public int InitialVBat { get; }
        public int InitialVcc { get; }

        private string password = "";

        public SaberSettingsViewModel() : base()
        {
            SetColourCalibrationCommand = new BaseCommand(SetColourCalibration);
            ResetColourCalibrationCommand = new BaseCommand(ResetColourCalibration);
            ColourVM = new ColourViewModel(Saber.CurrentPreset.BladeIllumination.StaticColour);
            // A snapshot taken once; later status changes do not update these values.
            InitialVBat = Saber.Status.InitialBatteryValue;
            InitialVcc = Saber.Status.CurrentVccLevel;
        }

        private void ResetColourCalibration(object s)
        {
            // The parameter is one of the letters R, G, B or W, and any other value or a
            // non-string does nothing. Both the stored calibration and the ColourVM channel are
            // set to 0.
            if(s is string colour)
            {
                if (colour == "R")
                {
                    Saber.GeneralSettings.RCalibration.Value = 0;
                    ColourVM.R = 0;
                }
                else if (colour == "G")
                {
                    Saber.GeneralSettings.GCalibration.Value = 0;
                    ColourVM.G = 0;
                }
                else if (colour == "B")
                {
                    Saber.GeneralSettings.BCalibration.Value = 0;
                    ColourVM.B = 0;
                }
                else if (colour == "W")
                {
                    Saber.GeneralSettings.WCalibration.Value = 0;
                    ColourVM.W = 0;
                }
            }
        }

        private void SetColourCalibration(object s)
        {
            // Stores the current ColourVM channel, cast to byte, as that channel's calibration,
            // then sets the channel in ColourVM back to 0.
            if (s is string colour)
            {
                if (colour == "R")
                {
                    Saber.GeneralSettings.RCalibration.Value = (byte)ColourVM.R;
                    ColourVM.R = 0;
                }
                else if (colour == "G")
                {
                    Saber.GeneralSettings.GCalibration.Value = (byte)ColourVM.G;
                    ColourVM.G = 0;
                }
                else if (colour == "B")
                {
                    Saber.GeneralSettings.BCalibration.Value = (byte)ColourVM.B;
                    ColourVM.B = 0;
                }
                else if (colour == "W")
                {
                    Saber.GeneralSettings.WCalibration.Value = (byte)ColourVM.W;
                    ColourVM.W = 0;
                }
            }
        }
    }
}
