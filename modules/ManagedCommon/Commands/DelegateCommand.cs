namespace ManagedCommon.Commands
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// A command that runs the action it was made with; it can always execute.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> executeAction;

        public DelegateCommand(Action<T> executeAction)
        {
            this.executeAction = executeAction;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            executeAction((T)parameter);
        }
    }
}
