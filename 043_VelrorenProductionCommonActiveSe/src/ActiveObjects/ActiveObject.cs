/*
 * Implements the internal start hook by discarding its parameter and calling an overridable start
 * step.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.ActiveObjects
{
    public abstract class ActiveObject : ActiveObjectBase
    {
        sealed internal override void OnStartInternal(object parameter)
        {
            OnStartScheduled();
        }

        /// <summary>
        /// Overrides that skip the base call also skip OnPostRestartScheduled.
        /// </summary>
        protected virtual void OnStartScheduled()
        {
            OnPostRestartScheduled();
        }
    }
}
