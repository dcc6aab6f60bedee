/*
 * Wraps delegates as WPF ICommand objects so controls and bindings can invoke them. The plain form
 * always reports itself executable and runs its parameterless action; the generic form runs only
 * for a parameter of type T, which it casts and passes on.
 */
using System;
using System.Windows.Input;

namespace DaldeLix
{
    public class ClickCommand: ICommand
    {

        private readonly Action handler;

        public ClickCommand(Action handler)
        {
           this.handler = handler;
        }
        #region Implementation of ICommand

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            handler();
        }

        public event EventHandler CanExecuteChanged;
        #endregion
    }

    public class ClickCommand<T> : ICommand
    {

        private readonly Action<T> handler;

        public ClickCommand(Action<T> handler)
        {
            this.handler = handler;
        }
        #region Implementation of ICommand

        public bool CanExecute(object parameter)
        {
            // A null parameter fails this test for any T, so a binding with no CommandParameter
            // leaves the command disabled.
            return parameter is T;
        }

        public void Execute(object parameter)
        {
            handler((T)parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            // Forwarding to CommandManager.RequerySuggested lets WPF re-query CanExecute on its
            // own input events.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
        #endregion
    }
}
