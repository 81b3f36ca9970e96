/*
 * Adapts delegates to ICommand so view models can bind actions to controls, with an optional
 * predicate deciding whether the command is available.
 */
using System.Windows.Input;

namespace RalvoTia.Backend
{
    public class BaseCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;
        private Predicate<object> _canExecute;
        protected Action<object> _method;

        public BaseCommand(Action<object> method) : this(method, null) { }
        public BaseCommand(Action<object> method, Predicate<object> canExecute)
        {
            _method = method;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate supplied, the command is always available.
            if (_canExecute is null) return true;
            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            // Runs the action even when CanExecute would return false; only a check made before
            // calling this gates it.
            _method(parameter);
        }
    }
}
