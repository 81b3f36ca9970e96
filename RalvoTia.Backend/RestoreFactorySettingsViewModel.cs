/*
 * Runs the factory reset from a confirmation dialog. Accept hides the buttons, and Start shows
 * progress, connects and uploads factory settings on a worker thread; the dialog then closes with
 * true. Cancel closes it with false without uploading anything.
 */
using System.Windows.Input;

namespace RalvoTia.Backend
{
    public class RestoreFactorySettingsViewModel : EditableViewModel
    {
        private double completionPercent;
        private string progressMessage;
        private string infoMessage;

        public bool ButtonsVisible
        {
            get => buttonsVisible;
            set { buttonsVisible = value; OnPropertyChanged(); }
        }
        private bool buttonsVisible = true;

        public bool ResetStatistics
        {
            get => resetStatistics;
            set { resetStatistics = value; OnPropertyChanged(); }
        }

        public bool UploadSamples
        {
            get => uploadSamples;
            set { uploadSamples = value; OnPropertyChanged("UploadSamples"); }
        }

        public string ProgressMessage
        {
            get => progressMessage;
            set { progressMessage = value; OnPropertyChanged(); }
        }
        public string InfoMessage
        {
            get => infoMessage;
            set { infoMessage = value; OnPropertyChanged(); }
        }
        public double CompletionPercent
        {
            get => completionPercent;
            set { completionPercent = value; OnPropertyChanged(); }
        }

        public ICommand AcceptCommand { get; }
        public ICommand CancelCommand { get; }

        private bool resetStatistics;
        /// <summary>
        /// Samples are uploaded by default, and statistics reset is off by default; both flags are
        /// passed to the upload.
        /// </summary>
        private bool uploadSamples = true;

        public RestoreFactorySettingsViewModel() : base()
        {
            InfoMessage = AppModel.FactoryResetWarningMessage;
            AcceptCommand = new BaseCommand(Accept);
            CancelCommand = new BaseCommand((o) => AcceptEdit(false));
        }

        private async void Accept(object obj)
        {
            ButtonsVisible = false;
            await Start();
            // Runs only after Start has finished, including its final pause.
            AcceptEdit(true);
        }

        private async Task Start()
        {
            InfoMessage = AppModel.FactoryResetInfoMessage;
            ProgressMessage = AppModel.PreparingMessage;
            await Task.Delay(1000);
            ProgressMessage = AppModel.UploadPresetMessage;
            // If the connection fails, nothing is uploaded and only the message changes before the
            // pause.
            if (Saber.Interaction.TryConnect())
            {
                // Created on the calling thread, so Progress<T> posts each report back through
                // that thread's synchronization context. ReportProgress can then update bound
                // properties while the upload runs in the background.
                var progress = new Progress<double>(ReportProgress);
                await Task.Run(() => Saber.UploadFactorySettings(progress, ResetStatistics, UploadSamples));
                ProgressMessage = AppModel.DoneMessage;
            }
            else
            {
                ProgressMessage = AppModel.SaberDetectedMessage;
            }
            await Task.Delay(500);
        }

        private void ReportProgress(double val)
        {
            CompletionPercent = val;
            // Two decimals are shown: 42.5 becomes 42.50 followed by the uploading text.
            ProgressMessage = val.ToString("0.00") + AppModel.UploadingMessage;
        }
    }
}
