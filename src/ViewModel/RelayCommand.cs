/*
 * Wraps a delegate as a WPF command: Execute calls the stored action and CanExecute calls the
 * stored predicate. The one-argument constructor supplies a predicate that always returns true.
 */
using System;
using System.Windows.Input;

namespace NovelPPMManualControlBox.ViewModel
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> ExecuteAction;
        private readonly Predicate<object> CanExecuteAction;

        public event EventHandler CanExecuteChanged
        {
            // Handlers join CommandManager.RequerySuggested, so WPF re-asks CanExecute on its own
            // input and focus triggers rather than on a call from this class.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return CanExecuteAction(parameter);
        }

        public void Execute(object parameter)
        {
            ExecuteAction(parameter);
        }

        public RelayCommand(Action<object> execute)
            : this(execute, _ => true)
        {
        }

        public RelayCommand(Action<object> action, Predicate<object> canExecute)
        {
            ExecuteAction = action;
            this.CanExecuteAction = canExecute;

        }
    }
}
