/*
 * Typed facade over the generic Accessor base for ZoneLink domain objects. Its events and its
 * query and count methods forward to the base using ZoneLink-specific types. The nested
 * QueryCriteria adds zone depth, borehole and associated zone constraints to the model item
 * criteria. Materialize wraps each implementation object in a ZoneLink bound to this accessor.
 * Instances come from CreateInstance because the constructor is private, and GetFacadeAccessor
 * casts the base's accessor for a host to this type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    ///<summary>Facade accessor for ZoneLink.</summary>    
    [ExcludeFromCodeCoverage]    
    [Description("Facade accessor for ZoneLink")]
    public class ZoneLinkAccessor: Accessor<ZoneLink, IImplZoneLink>
    {
        //Events
        new public event EventHandler<DomainObjectEventGroup> Created { add { base.Created += value; } remove { base.Created -= value; } }
        new public event EventHandler<DomainObjectEventGroup> Deleted { add { base.Deleted += value; } remove { base.Deleted -= value; } }
        new public event EventHandler<DomainObjectEventGroup> Changed { add { base.Changed += value; } remove { base.Changed -= value; } }
        
        //Construction
        ZoneLinkAccessor(IDomainObjectHost host) : base(host) { }
        internal static ZoneLinkAccessor CreateInstance(IDomainObjectHost host) { return new ZoneLinkAccessor(host); }
        /// <summary>
        /// The cast throws InvalidCastException if the base returns an accessor of another type for
        /// this host; a null result passes through as null.
        /// </summary>
        public static new ZoneLinkAccessor GetFacadeAccessor(IDomainObjectHost host) { return (ZoneLinkAccessor)Accessor<ZoneLink, IImplZoneLink>.GetFacadeAccessor(host); }
        
        //Query support
        [ExcludeFromCodeCoverage]        
        public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {        
            public QueryConstraint<double> ZoneTopMeasuredDepth;
            public QueryConstraint<double> ZoneBottomMeasuredDepth;
            public QueryConstraint<Borehole> Borehole;       
            public QueryConstraint<Zone> AssociatedZone;
            public QueryCriteria() : base() {}
        }
        /// <summary>
        /// Forwarding with this class's QueryCriteria lets callers set the ZoneLink-specific
        /// constraints while the base builds the query.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) { return base.GetQuery(dataSource, criteria, out parameterBindings); }
        /// <summary>
        /// Passing this into each ZoneLink ties the materialized object back to the accessor that
        /// produced it.
        /// </summary>
        public override ZoneLink Materialize(IImplZoneLink domainObjectImpl) { return new ZoneLink(this, domainObjectImpl); }        
        public new ICollection<ZoneLink> Query(INuDataSource dataSource, QueryCriteria criteria) { return base.Query(dataSource, criteria); }
        /// <summary>
        /// Same forwarding as the overload above, with the requested property names handed to the
        /// base query.
        /// </summary>
        public new ICollection<ZoneLink> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) { return base.Query(dataSource, criteria, propertyNames); }
        /// <summary>
        /// Returns the base's count for the same criteria, so it matches what Query would select.
        /// </summary>
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria) { return base.QueryCount(dataSource, criteria); }

        //Metadata support
        protected override IList<System.Type> ImmediateSubtypes { get { return new Type[]{}; } }
    } 
}
