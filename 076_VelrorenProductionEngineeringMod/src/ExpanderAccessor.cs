namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    /// <summary>
    /// Provides access to the Expander facades by being paired with a specific domain object host.  
    /// </summary>
    /// <remarks>
    /// <para>Each accessor is paired with a specific domain object host, and lets you get hold of either facade wrappers
    /// for domain objects or begin queries.</para>
    /// <para>The accessor is defined by the domain model in which it resides.  There is a link between domain objects (actually,
    /// the impl) in a model and the host for that domain model.  You can get the facade for a domain object from within a 
    /// scope over any host: an accessor is a coupling of the domain object defined in a specific domain model, and 
    /// a specific host.  A host sets the identity of the data source up that is capable of delivering a particular
    /// domain object.</para>
    /// </remarks>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for Expander")]
    public class ExpanderAccessor : global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<Expander, IImplExpander>
    {
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        private ExpanderAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {}; }
        }
        internal static ExpanderAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new ExpanderAccessor(host);
        }
        public static ExpanderAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (ExpanderAccessor)Accessor<Expander, IImplExpander>.GetFacadeAccessor(host);
        }
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        public override Expander Materialize(IImplExpander domainObjectImpl)
        {
            return new Expander(this, domainObjectImpl);
        }
        public ICollection<Expander> Query(INuDataSource dataSource, [NotNull] QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        public ICollection<Expander> Query(INuDataSource dataSource, [NotNull] QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        public int QueryCount(INuDataSource dataSource, [NotNull] QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        /// <summary>
        /// Provides a mechanism for issuing queries in declarative manner given the shape of the domain object.  The parameters
        /// specified are a subset of the class and property parameters to be constrained in the query.  Any properties that
        /// are null when when the query is issued will not be included in the query. As such, queries can be issued using any
        /// of these parameters for any single type of domain object from the class Expander.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : global::Velroren.Production.Engineering.Model.StandardDomain.PumpAccessor.QueryCriteria
        {
            public QueryConstraint<PumpRoute> Route;
        }
    }
}
