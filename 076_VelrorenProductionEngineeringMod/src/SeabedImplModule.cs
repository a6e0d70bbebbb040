/*
 * Tells the base domain-model implementation to use the Module type as its facade module type,
 * through the one overridden property.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;

    [ExcludeFromCodeCoverage]
    public partial class SeabedImplModule : AbstractDomainModelImplementation
    {
        /// <summary>
        /// Holds a subscription and starts as null.
        /// </summary>
        ISubscription subscription = null;

        #region override methods
        protected override Type FacadeModuleType
        {
            get
            {
                // Returns the type itself rather than an instance, so reading this property does
                // not construct a Module.
                return typeof(Module);
            }
        }
        #endregion
    }

}
