using System;
using System.ComponentModel;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Provides data for a service registration event.
    /// </summary>
    public sealed class ServiceEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ServiceEventArgs class.
        /// </summary>
        public ServiceEventArgs(Type source, Type target, object service, CollectionChangeAction action)
        {
            // Nothing is checked here, so any of the three reference arguments may arrive null.
            this.source = source;
            this.target = target;
            this.service = service;
            this.action = action;
        }

        #endregion

        #region Fields

        /// <summary>
        /// All fields are readonly, so every handler of one event sees the same values.
        /// </summary>
        readonly object service;
        readonly Type source;
        readonly Type target;
        readonly CollectionChangeAction action;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the Service instance that triggered a registration event.
        /// </summary>
        public object Service
        {
            get
            {
                return service;
            }
        }

        /// <summary>
        /// Returns the Service instance type that triggered a registration event.
        /// </summary>
        public Type Source
        {
            get
            {
                return source;
            }
        }

        /// <summary>
        /// Returns the Service registration target type.
        /// </summary>
        public Type Target
        {
            get
            {
                return target;
            }
        }

        /// <summary>
        /// Says which kind of registration change raised the event: an Add, Remove or Refresh value
        /// of CollectionChangeAction.
        /// </summary>
        public CollectionChangeAction Action
        {
            get
            {
                return action;
            }
        }

        #endregion

    }
}
