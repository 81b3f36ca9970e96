/*
 * Backs the preset page. It picks the active preset, sets which presets sit in the two slots and
 * their double-preset and gesture-menu flags in Saber.GeneralSettings, and offers a factory reset.
 * Each setter writes straight to the saber model and raises only its own change event.
 */
using System.Windows.Input;

namespace RalvoTia.Backend
{
    public class PresetPageViewModel : BaseViewModel
    {
        public int SelectedPresetNumber
        {
            get => Saber.CurrentPresetNumber;
            set
            {
                Saber.CurrentPresetNumber = value;
                OnPropertyChanged("SelectedPresetNumber");
            }
        }

        /// <summary>
        /// Read-only, and never announced as changed by this class.
        /// </summary>
        public int PresetCount => Saber.PresetCount;

        public int PresetInFirstSlot
        {
            get => Saber.GeneralSettings.PresetInFirstSlot.Value;
            set
            {
                // Slot values are cast to byte, so preset numbers must lie in 0 to 255; the same
                // holds for the flag setters below.
                Saber.GeneralSettings.PresetInFirstSlot.Value = (byte)value;
                OnPropertyChanged("PresetInFirstSlot");
            }
        }

        public int PresetInSecondSlot
        {
            get => Saber.GeneralSettings.PresetInSecondSlot.Value;
            set
            {
                Saber.GeneralSettings.PresetInSecondSlot.Value = (byte)value;
                OnPropertyChanged("PresetInSecondSlot");
            }
        }

        public int DoublePresetEnabled
        {
            get => Saber.GeneralSettings.DoublePresetEnabled.Value;
            set
            {
                Saber.GeneralSettings.DoublePresetEnabled.Value = (byte)value;
                OnPropertyChanged("DoublePresetEnabled");
            }
        }

        public int GestureMenuEnabledFirstSlot
        {
            get => Saber.GeneralSettings.GestureEnabledFirstSlot.Value;
            set
            {
                Saber.GeneralSettings.GestureEnabledFirstSlot.Value = (byte)value;
                OnPropertyChanged("GestureMenuEnabledFirstSlot");
            }
        }

        public int GestureMenuEnabledSecondSlot
        {
            get => Saber.GeneralSettings.GestureEnabledSecondSlot.Value;
            set
            {
                Saber.GeneralSettings.GestureEnabledSecondSlot.Value = (byte)value;
                OnPropertyChanged("GestureMenuEnabledSecondSlot");
            }
        }

        /// <summary>
        /// The preset manager is hidden on mobile.
        /// </summary>
        public bool IsManagerVisible => !CustomWindowProvider.IsMobile;

        /// <summary>
        /// Created once with the page, so its save dialog and its chosen preset last as long as the
        /// page.
        /// </summary>
        public PresetManagerViewModel PresetManagerVM { get; } = new PresetManagerViewModel();

        public ICommand RestoreFactoryCommand { get; }

        public PresetPageViewModel()
        {
            RestoreFactoryCommand = new BaseCommand(o =>
            {
                // A new reset dialog is created each time the command runs.
                CustomWindowProvider.ModifyEditableVM(new RestoreFactorySettingsViewModel());
            });
        }
    }
}
