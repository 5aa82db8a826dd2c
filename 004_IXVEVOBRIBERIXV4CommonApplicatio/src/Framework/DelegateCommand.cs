using System;
using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Framework
{
    /// <summary>
    /// A command backed by delegates. Neither delegate is checked for null, and each is called
    /// directly.
    /// </summary>
    public class DelegateCommand : IDelegateCommand
    {
        private readonly Func<object, bool> m_canExecute;

        private readonly Action<object> m_execute;

        public DelegateCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            m_execute = execute;
            m_canExecute = canExecute;
        }

        /// <summary>
        /// Without a predicate, CanExecute always returns true.
        /// </summary>
        public DelegateCommand(Action<object> execute)
        {
            m_execute = execute;
            m_canExecute = AlwaysCanExecute;
        }

        #region IDelegateCommand Members

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// It executs the input action for this command.
        /// </summary>
        /// <param name="parameter">The input action associated to this command</param>
        public void Execute(object parameter)
        {
            m_execute(parameter);
        }

        /// <summary>
        /// It checks if this command can be executed.
        /// </summary>
        /// <param name="parameter">An extra parameter to check if the command can be executed</param>
        /// <returns>If this command can be executed. </returns>
        public bool CanExecute(object parameter)
        {
            return m_canExecute(parameter);
        }

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate",
            Justification = "RaiseCanExecuteChanged is methaphorically the event call")]
        public void ManualRaiseCanExecuteCommand()
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, null);
            }
        }

        #endregion

        private bool AlwaysCanExecute(object param)
        {
            return true;
        }
    }
}
