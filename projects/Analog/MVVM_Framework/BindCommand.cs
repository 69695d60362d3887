using System;
using System.Windows.Input;

namespace MVVM_Framework
{
    /// <summary>
    /// An ICommand that runs the action it was created with, with the command parameter; it can always execute.
    /// </summary>
    public class BindCommand : ICommand
    {
        private readonly Action<object> execute;

        public BindCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
