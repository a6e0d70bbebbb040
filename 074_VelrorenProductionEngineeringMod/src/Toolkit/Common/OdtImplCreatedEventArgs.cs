/*
 * Provides event data for the ImplCreated event, built from an event origin and the created impl:
 * the origin is wrapped in a new EventSource and handed to the base class with the impl.
 */
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>
    /// An <see cref="EventArgs"/> for the <see cref="IImplAccessor.ImplCreated"/> event.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Legacy code")]
    #pragma warning disable 1591
    public class OdtImplCreatedEventArgs : ImplCreatedEventArgs
    {
        /// <summary>
        /// Calls the two-argument base constructor, so unlike OnImplCreated, which also passes the
        /// current transaction, no transaction is attached here.
        /// </summary>
        public OdtImplCreatedEventArgs(EventOrigin origin, IDomainObjectImpl obj)
            : base(new EventSource(origin), obj)
        {
        }
    }
    #pragma warning restore 1591
}
