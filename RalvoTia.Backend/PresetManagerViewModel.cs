/*
 * Lists saved presets and runs the save, delete, upload and open-folder actions through
 * PresetManager and Saber. Delete and upload first show a QuestionViewModel. The chosen preset is
 * kept in relatedPreset between the question and its confirmation callback.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace RalvoTia.Backend
{
    public class PresetManagerViewModel : EditableViewModel
    {
        public ICommand SaveCurrentPresetCommand { get; }
        public ICommand OpenPresetFolderCommand { get; }
        public ICommand AskDeletePresetCommand { get; }
        public ICommand AskUploadPresetCommand { get; }

        /// <summary>
        /// A new collection is made on every read, so raising the Presets change after an add or
        /// remove rebuilds the list from PresetManager.AvailablePresets.
        /// </summary>
        public ObservableCollection<ManagerPreset> Presets => new ObservableCollection<ManagerPreset>(PresetManager.AvailablePresets);

        private readonly SavePresetViewModel savePresetVM;
        /// <summary>
        /// Shared by delete and upload. A second question asked before the first is answered
        /// replaces it, and the callback acts on whichever preset was stored last.
        /// </summary>
        private ManagerPreset relatedPreset;

        public PresetManagerViewModel()
        {
            // One save dialog is reused; SavePreset, passed as its callback, reads the name and
            // comment the dialog holds.
            savePresetVM = new SavePresetViewModel(SavePreset);
            SaveCurrentPresetCommand = new BaseCommand(o =>
            {
                CustomWindowProvider.ModifyEditableVM(savePresetVM);
            });
            AskUploadPresetCommand = new BaseCommand(AskUploadPreset);
            AskDeletePresetCommand = new BaseCommand(AskDeletePreset);
            OpenPresetFolderCommand = new BaseCommand(o =>
            {
                PresetManager.OpenPresetFolder();
            });
        }

        private void AskDeletePreset(object obj)
        {
            // Arguments other than a ManagerPreset are ignored.
            if (obj is ManagerPreset target)
            {
                relatedPreset = target;
                CustomWindowProvider.ModifyEditableVM(new QuestionViewModel(AppModel.AskDeletePresetMessage, DeletePreset));
            }
        }

        private void DeletePreset()
        {
            PresetManager.RemovePreset(relatedPreset);
            OnPropertyChanged("Presets");
        }

        private void AskUploadPreset(object obj)
        {
            if (obj is ManagerPreset target)
            {
                relatedPreset = target;
                CustomWindowProvider.ModifyEditableVM(new QuestionViewModel(AppModel.AskUploadPresetMessage, () =>
                {
                    // relatedPreset is read when the answer arrives, not captured from target
                    // here.
                    Saber.UploadManagerPreset(relatedPreset);
                }));
            }
        }

        private void SavePreset()
        {
            PresetManager.AddPreset(new ManagerPreset(Saber.CurrentPreset, savePresetVM.PresetName, savePresetVM.PresetComment));
            OnPropertyChanged("Presets");
        }
    }
}
