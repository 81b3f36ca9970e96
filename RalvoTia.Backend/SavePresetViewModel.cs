/*
 * Save-preset prompt built on QuestionViewModel with an empty message, so accepting runs the
 * onSuccess callback. It holds an editable name that starts as name and a read-only comment.
 */
namespace RalvoTia.Backend
{
    public class SavePresetViewModel : QuestionViewModel
    {
        public string PresetName
        {
            get => presetName;
            set { presetName = value; OnPropertyChanged(); }
        }
        public string PresetComment => presetComment;

        private string presetName = "name";
        private string presetComment = "comment";

        public SavePresetViewModel(Action onSuccess) : base("", onSuccess)
        {
        }
    }
}
