/*
 * Wraps the generic Accessor<StringOption, IImplStringOption> to give StringOption domain objects
 * their own typed accessor. An instance is created through the internal CreateAccessor, and the
 * per-host instance is retrieved and cast by GetFacadeAccessor. Queries take
 * StringOptionAccessor.QueryCriteria, which extends the option criteria with a string Value
 * constraint, and run in the base class. Materialize turns each implementation object into a
 * StringOption bound to this accessor. The events and query methods add no logic beyond
 * forwarding.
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
    /// The description argument is a compile-time constant formed from two string literals.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Facade accessor for " + "StringOption")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class StringOptionAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<StringOption, IImplStringOption>
    {
        /// <summary>
        /// The new keyword hides the base event, but handlers are passed to base.Created.
        /// Subscribing here or through the base type has the same effect.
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
        /// Handlers for Deleted are forwarded to base.Deleted exactly as for Created.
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
        /// Handlers for Changed are forwarded to base.Changed. Removal takes the same delegate
        /// instance that was added.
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
        /// The constructor is private, so only CreateAccessor inside this class can call it. The
        /// host is passed to the base.
        /// </summary>
        private StringOptionAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host)
        {
        }
        /// <summary>
        /// StringOption reports no immediate subtypes. Each read allocates a new zero-length array.
        /// </summary>
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                return new System.Type[0];
            }
        }
        /// <summary>
        /// This internal factory builds a new accessor on every call without consulting the host's
        /// existing accessor.
        /// </summary>
        internal static StringOptionAccessor CreateAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return new StringOptionAccessor(host);
        }
        /// <summary>
        /// The cast narrows the base lookup to StringOptionAccessor. Null results pass through, and
        /// any other accessor type throws InvalidCastException.
        /// </summary>
        public static StringOptionAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return ((StringOptionAccessor) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<StringOption, IImplStringOption>.GetFacadeAccessor(host)));
        }
        /// <summary>
        /// Only StringOptionAccessor.QueryCriteria is accepted. The base returns the query and sets
        /// the out bindings array.
        /// </summary>
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, StringOptionAccessor.QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        /// <summary>
        /// Each call yields a new StringOption wrapping the implementation and referencing this
        /// accessor.
        /// </summary>
        public override StringOption Materialize(IImplStringOption domainObjectImpl)
        {
            return new StringOption(this, domainObjectImpl);
        }
        public System.Collections.Generic.ICollection<StringOption> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, StringOptionAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// The propertyNames array is handed to the base exactly as received.
        /// </summary>
        public System.Collections.Generic.ICollection<StringOption> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, StringOptionAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        /// <summary>
        /// This returns the base count for the typed criteria without adjusting it.
        /// </summary>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, StringOptionAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
        public partial class QueryCriteria : OptionAccessor.QueryCriteria
        {
            /// <summary>
            /// This string constraint is added on top of the OptionAccessor.QueryCriteria members.
            /// It stays unset unless a caller assigns it.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> Value;
            public QueryCriteria()
            {
            }
        }
    }
}
