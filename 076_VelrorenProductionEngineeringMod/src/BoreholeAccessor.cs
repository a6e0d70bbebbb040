using JetBrains.Annotations;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    /// <summary>
    /// Facade accessor for Borehole
    /// </summary>
    [Description("Facade accessor for Borehole")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class BoreholeAccessor : Accessor<Borehole, IImplBorehole> {
        /// <summary>
        /// Accessor class query criteria
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : NamedItemAccessor.QueryCriteria {
            #region [ Constraints ]
            /// <summary>
            /// IsSidetrack property constraint
            /// </summary>
            public QueryConstraint<bool> IsSidetrack;

            /// <summary>
            /// IsSimple property constraint
            /// </summary>
            public QueryConstraint<bool> IsSimple;

            /// <summary>
            /// EnterODValue property constraint
            /// </summary>
            public QueryConstraint<bool> EnterODValue;

            /// <summary>
            /// EnterMDValue property constraint
            /// </summary>
            public QueryConstraint<bool> EnterMDValue;

            /// <summary>
            /// HeatTransferMethod property constraint
            /// </summary>
            public QueryConstraint<HeatTransferOption> HeatTransferMethod;

            /// <summary>
            /// HeatTransferCoefficientStatus property constraint
            /// </summary>
            public QueryConstraint<CalculateSpecifyTypes> HeatTransferCoefficientStatus;

            /// <summary>
            /// UCoeff property constraint
            /// </summary>
            public QueryConstraint<double> UCoeff;

            /// <summary>
            /// UseWellHeadAmbientTemperature property constraint
            /// </summary>
            public QueryConstraint<bool> UseWellHeadAmbientTemperature;

            /// <summary>
            /// ShowZones property constraint
            /// </summary>
            public QueryConstraint<bool> ShowZones;

            /// <summary>
            /// IsGeoSurveyDepthTVD property constraint
            /// </summary>
            public QueryConstraint<bool> IsGeoSurveyDepthTVD;

            /// <summary>
            /// ProductionInjectionTime property constraint
            /// </summary>
            public QueryConstraint<double> ProductionInjectionTime;

            /// <summary>
            /// ProductionFluidMeasuredTemperature property constraint
            /// </summary>
            public QueryConstraint<double> ProductionFluidMeasuredTemperature;

            /// <summary>
            /// ShortTubingProductionFluidMeasuredTemperature property constraint
            /// </summary>
            public QueryConstraint<double> ShortTubingProductionFluidMeasuredTemperature;

            /// <summary>
            /// WellHead property constraint
            /// </summary>
            public QueryConstraint<WellHead> WellHead;

            /// <summary>
            /// Parent property constraint
            /// </summary>
            public QueryConstraint<Borehole> Parent;

            /// <summary>
            /// Trajectory property constraint
            /// </summary>
            public QueryConstraint<WellTrajectory> Trajectory;

            /// <summary>
            /// Sidetracks property constraint
            /// </summary>
            public QueryConstraint<Borehole> Sidetracks;

            /// <summary>
            /// GeoSurveys property constraint
            /// </summary>
            public QueryConstraint<BoreholeGeothermalSurvey> GeoSurveys;

            /// <summary>
            /// WellStrings property constraint
            /// </summary>
            public QueryConstraint<WellString> WellStrings;

            /// <summary>
            /// ZoneLinks property constraint
            /// </summary>
            public QueryConstraint<ZoneLink> ZoneLinks;
            #endregion [ Constraints ]
        } // QueryCriteria class

        public static IEnumerable<WellString> PrimeWellStrings(IEnumerable<Borehole> objects, params string[] propertyNames) {
            return GetFacadeAccessor(global::Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "WellStrings", propertyNames).Cast<WellString>();
        }
        
        public static IEnumerable<ZoneLink> PrimeZoneLinks(IEnumerable<Borehole> objects, params string[] propertyNames) {
            return GetFacadeAccessor(global::Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "ZoneLinks", propertyNames).Cast<ZoneLink>();
        }
        
        public static IEnumerable<WellTrajectory> PrimeTrajectory(IEnumerable<Borehole> objects, params string[] propertyNames) {
            return GetFacadeAccessor(global::Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "Trajectory", propertyNames).Cast<WellTrajectory>();
        }
        
        public static IEnumerable<BoreholeGeothermalSurvey> PrimeGeoSurveys(IEnumerable<Borehole> objects, params string[] propertyNames) {
            return GetFacadeAccessor(global::Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "GeoSurveys", propertyNames).Cast<BoreholeGeothermalSurvey>();
        }

        #region [ Event Declarations ]
        public event EventHandler<DomainObjectEventGroup> Created {
            add { base.Created += value; }
            remove { base.Created -= value; }
        } // Created

        public event EventHandler<DomainObjectEventGroup> Deleted {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        } // Deleted

        public event EventHandler<DomainObjectEventGroup> Changed {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        } // Changed
        #endregion [ Event Declarations ]

        #region [ Constructors ]
        /// <summary>
        /// Private constructor
        /// </summary>
        private BoreholeAccessor(IDomainObjectHost host)
            : base(host) {
        }
        #endregion [ Constructors ]

        protected override IList<Type> ImmediateSubtypes {
            get {
                return new Type[0];
            }
        }
        
        #region [ Registration Function ]
        /// <summary>
        /// Registration function. Used by the domain framework to create accessor
        /// separately from getting it.
        /// </summary>
        [UsedImplicitly]
        internal static BoreholeAccessor CreateAccessor(IDomainObjectHost host) {
            return new BoreholeAccessor(host);
        }
        #endregion [ Registration Function ]

        public static BoreholeAccessor GetFacadeAccessor(IDomainObjectHost host) {
            return (BoreholeAccessor)Accessor<Borehole, IImplBorehole>.GetFacadeAccessor(host);
        }
        
        #region [ Query methods ]
        /// <summary>
        /// Fire a query and get an ISelectQuery which you can reuse
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Materialize
        /// </summary>
        public override Borehole Materialize(IImplBorehole domainObjectImpl) {
            return new Borehole(this, (IDomainObjectImpl)domainObjectImpl);
        }

        /// <summary>
        /// Fire a query for all properties
        /// </summary>
        public ICollection<Borehole> Query(INuDataSource dataSource, QueryCriteria criteria) {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Fire a query with named properties
        /// </summary>
        public ICollection<Borehole> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Fire a count-only query
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria) {
            return base.QueryCount(dataSource, criteria);
        }
        #endregion [ Query methods ]

    } // BoreholeAccessor class
} // Velroren.Production.Engineering.Model.StandardDomain namespace
