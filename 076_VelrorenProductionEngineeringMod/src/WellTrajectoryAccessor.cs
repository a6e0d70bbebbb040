namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    /// <summary>
    /// Facade accessor for WellTrajectory
    /// </summary>
    [Description("Facade accessor for WellTrajectory")]
    [ExcludeFromCodeCoverage]
    public class WellTrajectoryAccessor : Accessor<WellTrajectory, IImplWellTrajectory>
    {
        #region Constructor
        private WellTrajectoryAccessor(IDomainObjectHost host)
            : base(host)
        {
            // child constructor region.
        }
        #endregion
        #region Base Overrides
        /// <summary>
        /// This override is required for proper integration with base type as this is a sub-type of ModelItem.
        /// When some property is accessed on ModelItem, the framework looks at the type of object being accessed
        /// and checks if this is a sub-type of ModelItem.  If it is, it will create items off of all the subtypes.
        /// </summary>
        protected override System.Collections.Generic.IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { }; }
        }
        #endregion
        #region Primers
        /// <summary>
        /// Primes the query results with relationships.  It is important that the
        /// query performed that created 'objects' passes all the propertyNames to the
        /// 'Query' method as well, as the query syntax is only valid if it is a superset
        /// of the propertynNames passed to this method.
        /// </summary>
        /// <param name="objects">Results from prior query.</param>
        /// <param name="propertyNames">Properties that were returned from query and now should be
        /// primed with relationships.</param>
        public static IEnumerable<TrajectoryMeasurement> PrimeMeasurements(IEnumerable<WellTrajectory> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(
                objects,
                "COMPONENT2COMPONENT3X5",
                propertyNames
                ).Cast<TrajectoryMeasurement>();
        }
        #endregion
        #region Events
        public event System.EventHandler<DomainObjectEventGroup> Created
        {
            add
            {
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }
        public event System.EventHandler<DomainObjectEventGroup> Deleted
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
        public event System.EventHandler<DomainObjectEventGroup> Changed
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
        #endregion
        #region Factories
        internal static WellTrajectoryAccessor Create(IDomainObjectHost host)
        {
            return new WellTrajectoryAccessor(host);
        }
        public static WellTrajectoryAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (WellTrajectoryAccessor)Accessor<WellTrajectory, IImplWellTrajectory>.GetFacadeAccessor(host);
        }
        #endregion
        #region Query methods
        public ISelectQuery GetQuery(INuDataSource dataSource, WellTrajectoryAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        #region Overloads with implicit (QueryCriteria) parameter
        public override WellTrajectory Materialize(IImplWellTrajectory domainObjectImpl)
        {
            return new WellTrajectory(this, domainObjectImpl);
        }
        public System.Collections.Generic.ICollection<WellTrajectory> Query(INuDataSource dataSource, WellTrajectoryAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        public System.Collections.Generic.ICollection<WellTrajectory> Query(INuDataSource dataSource, WellTrajectoryAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        public int QueryCount(INuDataSource dataSource, WellTrajectoryAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        #endregion
        #endregion
        #region Custom QueryCriteria
        /// <summary>
        /// This class is essentially a container for constraint values.  Each property on this
        /// class represents a propertyname and the value that property is constrained by.  To only use
        /// default property sets, use all NULL values.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            public QueryConstraint<bool> Is2D;
            public QueryConstraint<ReferenceDepthOption> DeviationRelativeDepth;
            public QueryConstraint<TrajectoryDependantParameter> TrajectoryDependantParameter;
            public QueryConstraint<DeviationSurveyType> SurveyType;
            public QueryConstraint<bool> CalculateUsingTangentialMethod;
            public QueryConstraint<TrajectoryMeasurement> Measurements;
            #region Constructors
            public QueryCriteria()
                : base()
            {
                // override point.
            }
            #endregion
        }
        #endregion
    }
}
