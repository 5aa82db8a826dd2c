using System.Windows.Input;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Framework
{
    /// <summary>
    /// Exposes a method that allows to call a delegate command that can be executed and determines whether it can execute.
    /// </summary>
    public interface IDelegateCommand : ICommand
    {
        /// <summary>
        /// Forces a CanExecute re-query when state changes outside the command.
        /// </summary>
        void ManualRaiseCanExecuteCommand();
    }
}
