using System.Windows.Input;

namespace RalvoTia.Backend
{
    /// <summary>
    /// Base of every overlay. Confirm accepts with the command parameter; cancel ends the edit with
    /// null and skips AcceptEdit, so subclasses apply their changes only on accept.
    /// </summary>
    public abstract class EditableViewModel : BaseViewModel
    {
        public event Action<object> OnEditFinished;

        public ICommand ConfirmCommand { get; }
        public ICommand CancelCommand { get; }

        protected EditableViewModel()
        {
            ConfirmCommand = new BaseCommand(AcceptEdit);
            CancelCommand = new BaseCommand((o) => OnEditFinished?.Invoke(null));
        }

        protected virtual void AcceptEdit(object result)
        {
            OnEditFinished?.Invoke(result);
        }
    }
}
