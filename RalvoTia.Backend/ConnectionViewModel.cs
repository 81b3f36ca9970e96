/*
 * Drives the load-from-saber overlay. Start runs Saber.Interaction.LoadData, and ReportProgress
 * turns each text report into a percentage or a message. Start then sets Status and a result
 * message, and after a short pause it accepts, which closes the overlay when one is shown.
 */
namespace RalvoTia.Backend
{
    public class ConnectionViewModel : EditableViewModel
    {
        private string progressMessage;
        private int completionPercent;
        /// <summary>
        /// 0 while loading, 1 after success, 2 after failure.
        /// </summary>
        private int status;

        public int Status
        {
            get => status;
            set { status = value; OnPropertyChanged(); }
        }

        public int CompletionPercent
        {
            get => completionPercent;
            set { completionPercent = value; OnPropertyChanged(); }
        }

        public string ProgressMessage
        {
            get => progressMessage;
            set { progressMessage = value; OnPropertyChanged(); }
        }

        public bool IsMobile { get; }

        public ConnectionViewModel() : base()
        {
            progressMessage = AppModel.ConnectingMessage;
            IsMobile = CustomWindowProvider.IsMobile;
        }

        public async Task<bool> Start(bool isOverlay=true, bool showButtonLabels=true)
        {
            var result = await Saber.Interaction.LoadData(ReportProgress, 3);

            if (result)
            {
                ProgressMessage = AppModel.LoadingSuccessMessage;
                Status = 1;
            }
            else
            {
                ProgressMessage = AppModel.LoadingFailedMessage;
                Status = 2;
            }
            
            // Keeps the final message on screen for half a second before the overlay is accepted.
            await Task.Delay(500);
            
            if (isOverlay)
                AcceptEdit(null);
            return result;
        }

        private void ReportProgress(string progress)
        {
            // Reports of the form LoadedN count N out of six with integer division, so Loaded3
            // gives 50 and Loaded1 gives 16. Any report containing General gives 100, and any
            // other text becomes the message.
            if (progress.Contains("Loaded") && !progress.Contains("General"))
            {
                CompletionPercent = 100 * int.Parse(progress.Replace("Loaded", "")) / 6;
            }
            else if (progress.Contains("General"))
            {
                CompletionPercent = 100;
            }
            else ProgressMessage = progress;
        }
    }
}
