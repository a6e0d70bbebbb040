/*
 * Accessor that holds a domain object host and exposes ImplCreated and ImplRemoved events.
 * Subclasses raise those events through protected virtual methods.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain.ImplBase
{
    public class AbstractImplAccessor : IImplAccessor
    {
        public AbstractImplAccessor(IDomainObjectHost host)
        {
            Host = host;
        }


        #region Implementation of IImplAccessor

        public IDomainObjectHost Host { get; private set; }


        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public event EventHandler<ImplEventArgs> ImplCreated;


        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public event EventHandler<ImplEventArgs> ImplRemoved;


        /// <summary>
        /// An override that does not call this base method stops ImplCreated subscribers from being
        /// notified.
        /// </summary>
        protected virtual void OnImplCreated([NotNull] ImplEventArgs args)
        {
            EventExtensions.SafeInvoke(ImplCreated, this, args);
        }


        /// <summary>
        /// As with OnImplCreated, an override that does not call base skips the ImplRemoved event.
        /// </summary>
        protected virtual void OnImplRemoved([NotNull] ImplEventArgs args)
        {
            EventExtensions.SafeInvoke(ImplRemoved, this, args);
        }

        #endregion // Implementation of IImplAccessor
    }
}
