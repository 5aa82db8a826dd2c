using System;
using System.Windows.Input;
using System.Threading.Tasks;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Framework
{
    /// <summary>
    /// Delegate command allowing to execute an async task
    /// </summary>
    public interface IDelegateCommandAsync : ICommand
    {
        /// <summary>
        /// Awaitable execution, so callers can wait for the command to finish.
        /// </summary>
        Task ExecuteAsync(Object parameter);

        /// <summary>
        /// Forces a CanExecute re-query when state changes outside the command.
        /// </summary>
        void ManualRaiseCanExecuteCommand();
    }
}
