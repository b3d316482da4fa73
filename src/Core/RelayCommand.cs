/*
 * An ICommand built from delegates. CanExecuteChanged follows CommandManager.RequerySuggested, so
 * WPF asks again whenever it requeries, for example after ViewModelBase.TaskStart ends a task.
 */
using System;
using System.Windows.Input;

namespace WirelessAccessPoint.Core
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;

        private readonly Predicate<object> canExecute;

        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return this.canExecute == null || this.canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            this.execute(parameter);
        }
    }
}
