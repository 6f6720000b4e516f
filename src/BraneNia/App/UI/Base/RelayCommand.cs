using System;
using System.Windows.Input;

namespace BraneNia.App.UI.Base
{
    /// <summary>
    /// A command whose sole purpose is to 
    /// relay its functionality to other
    /// objects by invoking delegates. The
    /// default return value for the CanExecute
    /// method is 'true'.
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Constructors

        public RelayCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }
        #endregion // Constructors
        #region ICommand Members

        /// <summary>
        /// Hooks into CommandManager.RequerySuggested, which WPF raises on input and focus changes,
        /// instead of a per-command event.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        /// <summary>
        /// Forces a CanExecute requery for every command, not only this one.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CommandManager.InvalidateRequerySuggested();
        }

        public bool CanExecute(object parameter)
        {
            // With no canExecute delegate the command is always enabled.
            return this.canExecute == null || this.canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            // execute is invoked without a null check, so the constructor needs a non-null
            // delegate.
            this.execute(parameter);
        }

        #endregion // ICommand Members

        #region Fields

        readonly Action<object> execute;
        readonly Func<object, bool> canExecute;

        #endregion // Fields
    }
}
