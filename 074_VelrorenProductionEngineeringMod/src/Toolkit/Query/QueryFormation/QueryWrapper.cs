using System;
using System.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryFormation
{
    /// <summary>
    /// Wraps an <see cref="IDbCommand"/> and ensures that the command is properly disposed of when it is no longer needed.
    /// </summary>
    /// <remarks>The <see cref="QueryWrapper"/> class implements the <see cref="IDisposable"/> interface to provide a standardized
    /// mechanism for resource cleanup. When the object is disposed, the associated <see cref="IDbCommand"/> is released. If a
    /// <paramref name="disposeAction"/> is provided, it will be invoked during disposal instead of directly calling dispose
    /// on the command. This allows for custom cleanup logic, such as returning the command to a pool.</remarks>
    public class QueryWrapper : IDisposable
    {
        /// <summary>
        /// The database command to wrap.
        /// </summary>
        public IDbCommand Command { get; private set; }

        /// <summary>
        /// An optional action to perform when disposing of the wrapper. This can be used to return the command to a pool or perform other cleanup.
        /// </summary>
        private Action<IDbCommand> DisposeAction { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryWrapper"/> class.
        /// </summary>
        public QueryWrapper(IDbCommand command, Action<IDbCommand> disposeAction)
        {
            this.Command = command;
            // A null action means disposal falls back to Command.Dispose.
            this.DisposeAction = disposeAction;
        }

        /// <summary>
        /// Detaches the <see cref="IDbCommand"/> from the <see cref="QueryWrapper"/> instance, returning it for external use
        /// while preventing the wrapper from managing its lifecycle
        /// </summary>
        public IDbCommand Detach()
        {
            var command = Command;
            // Clearing Command makes a later Dispose skip cleanup. A second Detach returns null.
            Command = null;
            return command;
        }


        /// <summary>
        /// Releases the resources used by the current instance of the class.
        /// </summary>
        /// <remarks>This method should be called when the instance is no longer needed to ensure timely
        /// cleanup of unmanaged resources. After calling <c>Dispose</c>, the instance should not be used.</remarks>
        public void Dispose()
        {
            Dispose(true);
            // Explicit disposal has already done the cleanup, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Releases the unmanaged resources used by the command object and optionally releases the managed resources.
        /// </summary>
        /// <remarks>This method can be used to ensure both managed and unmanaged resources are released
        /// when the object is no longer needed. If a dispose action is provided, it can be used for custom cleanup logic
        /// when disposing managed resources.</remarks>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Without disposing, the finalizer must not touch the command, which may already be
            // finalized. A null Command means Detach already ran, so the caller owns it.
            if (disposing && Command != null)
            {
                if (DisposeAction != null)
                {
                    // The action takes over ownership, so the wrapper never calls Dispose on the
                    // command itself.
                    DisposeAction(Command);
                }
                else
                {
                    Command.Dispose();
                }
            }
        }


        /// <summary>
        /// Finalizes an instance of the <see cref="QueryWrapper"/> class.
        /// </summary>
        ~QueryWrapper()
        {
            // Passing false keeps the dispose action and Command.Dispose from running on the
            // finalizer thread.
            Dispose(false);
        }
    }
}
