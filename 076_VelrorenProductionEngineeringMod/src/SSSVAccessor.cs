/*
 * Gives callers a typed entry point for SSSV domain objects on top of the generic Accessor<SSSV,
 * IImplSSSV>. The internal CreateAccessor factory builds instances, while outside code reaches the
 * per-host instance through GetFacadeAccessor. Query, QueryCount and GetQuery take an
 * SSSVAccessor.QueryCriteria, which adds a BeanID constraint to the equipment criteria, and pass
 * it to the base class. Materialize turns each implementation object into an SSSV. The class
 * declares no fields of its own, so all state lives in the base accessor and its host.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The two literals are joined at compile time into one constant description.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Facade accessor for " + "SSSV")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class SSSVAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<SSSV, IImplSSSV>
    {
        /// <summary>
        /// The new modifier hides the base event on this type, but both accessors hand the handler
        /// to base.Created. A handler added here and one added through an Accessor&lt;SSSV,
        /// IImplSSSV&gt; reference reach the same base event.
        /// </summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created
        {
            add
            {
                base.Created += (value);
            }
            remove
            {
                base.Created -= (value);
            }
        }
        /// <summary>
        /// This follows the same forwarding as Created. Subscribing or unsubscribing here acts
        /// directly on base.Deleted.
        /// </summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += (value);
            }
            remove
            {
                base.Deleted -= (value);
            }
        }
        /// <summary>
        /// Changed handlers are forwarded the same way, so removal must go through either this
        /// event or the base one with the same delegate.
        /// </summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed
        {
            add
            {
                base.Changed += (value);
            }
            remove
            {
                base.Changed -= (value);
            }
        }
        /// <summary>
        /// The constructor is private, so CreateAccessor is the only way to build an instance. The
        /// host goes straight to the base constructor without checks.
        /// </summary>
        private SSSVAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host)
        {
        }
        /// <summary>
        /// The getter reports that SSSV has no immediate subtypes. It returns a new zero-length
        /// array on every read rather than a shared instance.
        /// </summary>
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                return new System.Type[0];
            }
        }
        /// <summary>
        /// Each call makes a new accessor for the given host. GetFacadeAccessor instead returns
        /// whatever the base lookup holds for that host.
        /// </summary>
        internal static SSSVAccessor CreateAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return new SSSVAccessor(host);
        }
        /// <summary>
        /// The direct cast narrows the base result. A null result stays null, while an accessor of
        /// another runtime type throws InvalidCastException.
        /// </summary>
        public static SSSVAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return ((SSSVAccessor) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<SSSV, IImplSSSV>.GetFacadeAccessor(host)));
        }
        /// <summary>
        /// Only SSSVAccessor.QueryCriteria is accepted, so criteria for unrelated types cannot be
        /// passed here. The base builds the query and fills parameterBindings through the out
        /// argument.
        /// </summary>
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, SSSVAccessor.QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        /// <summary>
        /// Each call wraps the given implementation in a new SSSV bound to this accessor.
        /// </summary>
        public override SSSV Materialize(IImplSSSV domainObjectImpl)
        {
            return new SSSV(this, domainObjectImpl);
        }
        public System.Collections.Generic.ICollection<SSSV> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, SSSVAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// The propertyNames array is passed to the base unchanged, including when it is null or
        /// empty.
        /// </summary>
        public System.Collections.Generic.ICollection<SSSV> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, SSSVAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        /// <summary>
        /// Like Query, this narrows the criteria type and returns the base count as is.
        /// </summary>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, SSSVAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
        public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            /// <summary>
            /// This numeric constraint sits on top of the fields inherited from
            /// EquipmentAccessor.QueryCriteria. It is a public field that callers set directly
            /// before querying.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> BeanID;
            public QueryCriteria()
            {
            }
        }
    }
}
