/*
 * Confirmation dialog: accepting runs the base accept step first and then the optional success
 * callback; a null callback is skipped.
 */
namespace RalvoTia.Backend
{
    public class QuestionViewModel : EditableViewModel
    {
        public string Message { get; }
        private readonly Action OnSuccess;

        public QuestionViewModel(string message, Action onSuccess) : base()
        {
            OnSuccess = onSuccess;
            Message = message;
        }
        protected override void AcceptEdit(object obj)
        {
            base.AcceptEdit(obj);
            OnSuccess?.Invoke();
        }
    }

}
