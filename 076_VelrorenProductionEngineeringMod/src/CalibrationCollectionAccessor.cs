namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    #region Facade accessor
    /// <summary>
    /// Facade accessor for <see cref="Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection" />.
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for CalibrationCollection")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class CalibrationCollectionAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection, Velroren.Production.Engineering.Model.StandardDomain.IImplCalibrationCollection>
    {
        /// <summary>
        /// Occurs when <see cref="Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection" /> is added to a <see cref="Source" />.
        /// </summary>
        /// <remarks>
        /// Include a reference to this event in a unit test to improve code coverage.
        /// </remarks>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add
            {
                // Handlers are stored on the base event, so subscribing through this accessor or
                // the base type reaches the same list.
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }
        
        /// <summary>
        /// Occurs when <see cref="Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection" /> is removed from a <see cref="Source" />.
        /// </summary>
        /// <remarks>
        /// Include a reference to this event in a unit test to improve code coverage.
        /// </remarks>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += value;
            }
            remove
            {
                base.Deleted -= value;
            }
        }

        /// <summary>
        /// Occurs when any property value of <see cref="Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection" /> is changed.
        /// </summary>
        /// <remarks>
        /// Include a reference to this event in a unit test to improve code coverage.
        /// </remarks>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add
            {
                base.Changed += value;
            }
            remove
            {
                base.Changed -= value;
            }
        }

        /// <summary>
        /// The constructor is private so instances come only from Create; callers outside the
        /// assembly reach an accessor through GetFacadeAccessor.
        /// </summary>
        private CalibrationCollectionAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        
        /// <summary>
        /// An empty array means no subtypes of CalibrationCollection are registered, so queries
        /// here cover this type alone; list any new subtype here or its objects are left out.
        /// </summary>
        protected override IList<System.Type> ImmediateSubtypes
        {
            get
            {
                return new System.Type[] {};
            }   
        }
        
        internal static CalibrationCollectionAccessor Create(IDomainObjectHost host)
        {
            return new CalibrationCollectionAccessor(host);
        }
        
        /// <summary>
        /// The cast assumes the base lookup for this host returns an instance built by Create; any
        /// other accessor type registered for CalibrationCollection would throw
        /// InvalidCastException here.
        /// </summary>
        public static new CalibrationCollectionAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (CalibrationCollectionAccessor)Accessor<Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection, Velroren.Production.Engineering.Model.StandardDomain.IImplCalibrationCollection>.GetFacadeAccessor(host);
        }

        /// <param name="criteria">Query criteria</param>
        /// <param name="parameterBindings">Output bounded parameters in same order as in returned query object</param>
        /// <returns>Query object</returns>
        /// <seealso cref="ISelectQuery"/>
        public ISelectQuery GetQuery(INuDataSource dataSource, CalibrationCollectionAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // parameterBindings come back in the same order as the parameters in the returned
            // query, so bind them by position and do not reorder either.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        /// <summary>
        /// Each call wraps the implementation object in a new CalibrationCollection tied to this
        /// accessor; it does not look up an existing wrapper.
        /// </summary>
        public override Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection Materialize(Velroren.Production.Engineering.Model.StandardDomain.IImplCalibrationCollection domainObjectImpl)
        {
            return new Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection(this, domainObjectImpl);
        }

        public ICollection<Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection> Query(INuDataSource dataSource, CalibrationCollectionAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// propertyNames narrows which properties are loaded, and the filter is still given by
        /// criteria alone.
        /// </summary>
        public ICollection<Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection> Query(INuDataSource dataSource, CalibrationCollectionAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        public int QueryCount(INuDataSource dataSource, CalibrationCollectionAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
        public partial class QueryCriteria : Velroren.Production.Engineering.Model.StandardDomain.ModelItemAccessor.QueryCriteria
        {
            public QueryConstraint<CalibrationPointDataType> PointType;
            /// <summary>
            /// This constrains on CalibrationPoint objects rather than a scalar value; fields left
            /// unset add no constraint and inherited ModelItemAccessor criteria apply as well.
            /// </summary>
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint> Points;
        }
    }
    #endregion
}
