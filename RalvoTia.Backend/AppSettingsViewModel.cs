/*
 * Exposes app-wide preferences and two commands to the UI. The two toggles read and write AppModel
 * directly and raise change notifications, while the commands pass the command parameter to
 * AppModel.SetLanguage or open a saber settings editor through CustomWindowProvider.
 */
using System.Windows.Input;

namespace RalvoTia.Backend
{
    public class AppSettingsViewModel : EditableViewModel
    {
        public ICommand SetLanguageCommand { get; }
        public ICommand OpenSaberSettingsCommand { get; }
        public bool ShowTooltips
        {
            get { return AppModel.ShowTooltips; }
            set { AppModel.ShowTooltips = value; OnPropertyChanged(); }
        }
        public bool ShowQuickPreset
        {
            get { return AppModel.ShowQuickPreset; }
            set { AppModel.ShowQuickPreset = value; OnPropertyChanged(); }
        }

        public AppSettingsViewModel()
        {
            SetLanguageCommand = new BaseCommand(AppModel.SetLanguage);
            // A new SaberSettingsViewModel is built on every execution, so each editor reads the
            // saber state as it is when opened.
            OpenSaberSettingsCommand = new BaseCommand((o) => CustomWindowProvider.ModifyEditableVM(new SaberSettingsViewModel()));
        }
    }
}
