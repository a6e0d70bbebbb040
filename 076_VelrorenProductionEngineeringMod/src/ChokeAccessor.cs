using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for Choke
    /// </summary>
    [Description("Facade accessor for Choke")]
    [ExcludeFromCodeCoverage]
    public class ChokeAccessor
        : Accessor<Choke, IImplChoke>
    {
        #region statics

        /// <summary>
        /// Bulk query/filter a set of choke instances, for the purpose of later efficient data access, or to get related objects.
        /// </summary>
        /// <param name="chokes">The set of domain objects to query or filter.</param>
        public static void Prime(IEnumerable<Choke> chokes)
        {
            using (FacadeAccessor.StartPriming())
            {
                List<Choke> chokesList = chokes.ToList();

                PrimeChokeEnclosingEquipmentFromWell(chokesList);
                PrimeChokeEnclosingEquipmentFromWatereater(chokesList);
                PrimeChokeEnclosingEquipmentFromHydraulicpump(chokesList);
                PrimeChokeEnclosingEquipmentFromGaslift(chokesList);
                PrimeChokeEnclosingEquipmentFromEsp(chokesList);
                PrimeChokeEnclosingEquipmentFromDhpump(chokesList);
                PrimeChokeEnclosingEquipmentFromCompressor(chokesList);
                PrimeChokeEnclosingEquipmentFromNetwork(chokesList);
                PrimeChokeEnclosingEquipmentFromPumpingsystem(chokesList);
            }
        }

        /// <summary>
        /// Primes a relationship of the given chokes through the facade accessor.
        /// </summary>
        /// <param name="chokes">List of chokes to prime the relationship for</param>
        private static void PrimeChokeEnclosingEquipmentFromWell(IEnumerable<Choke> chokes)
        {
          var host = NuSystem.GetService<IDomainObjectHost>();
          var facadeAccessor = GetFacadeAccessor(host);
          facadeAccessor.PrimeRelationship(chokes, "nsd2dfdbqbrwld7h_h9vp7his9qnyjfv_quhsd6lvoatmh6bonfvod5gzs80", null);
        }

        /// <summary>
        /// Primes a relationship of the given chokes through the facade accessor.
        /// </summary>
        /// <param name="chokes">List of chokes to prime the relationship for</param>
        private static void PrimeChokeEnclosingEquipmentFromWatereater(IEnumerable<Choke> chokes)
        {
          var host = NuSystem.GetService<IDomainObjectHost>();
          var facadeAccessor = GetFacadeAccessor(host);
          facadeAccessor.PrimeRelationship(chokes, "n1a3ongkbafg9bn8zonyvd1n_0y0azyh0h5c65vkh7321qhgkobbcbp845c0", null);
        }

        /// <summary>
        /// Primes a relationship of the given chokes through the facade accessor.
        /// </summary>
        /// <param name="chokes">List of chokes to prime the relationship for</param>
        private static void PrimeChokeEnclosingEquipmentFromHydraulicpump(IEnumerable<Choke> chokes)
        {
          var host = NuSystem.GetService<IDomainObjectHost>();
          var facadeAccessor = GetFacadeAccessor(host);
          facadeAccessor.PrimeRelationship(chokes, "nsubajaj7jm    1myosu0dzdhdkhn_n8nx923ta1wf0hgnhb5tzqjo7mh5kq6tcotzc", null);
        }

        /// <summary>
        /// Primes a relationship of the given chokes through the facade accessor.
        /// </summary>
        /// <param name="chokes">List of chokes to prime the relationship for</param>
        private static void PrimeChokeEnclosingEquipmentFromGaslift(IEnumerable<Choke> chokes)
        {
          var host = NuSystem.GetService<IDomainObjectHost>();
          var facadeAccessor = GetFacadeAccessor(host);
          facadeAccessor.PrimeRelationship(chokes, "nyyphsm_bnznlts3rtbso_hp0itbdktyqhixvw0iovvy0iyqzyh0ptmtn936dg5n", null);
        }

        /// <summary>
        /// Primes a relationship of the given chokes through the facade accessor.
        /// </summary>
        /// <param name="chokes">List of chokes to prime the relationship for</param>
        private static void PrimeChokeEnclosingEquipmentFromEsp(IEnumerable<Choke> chokes)
        {
          var host = NuSystem.GetService<IDomainObjectHost>();
          var facadeAccessor = GetFacadeAccessor(host);
          facadeAccessor.PrimeRelationship(chokes, "nspl5tbvcd8g3bvh9cvk_y0aj_b5pmgrz73vpyi400x3yzspgwqq3d8vb1pg", null);
        }

        /// <summary>
        /// Primes a relationship of the given chokes through the facade accessor.
        /// </summary>
        /// <param name="chokes">List of chokes to prime the relationship for</param>
        private static void PrimeChokeEnclosingEquipmentFromDhpump(IEnumerable<Choke> chokes)
        {
          var host = NuSystem.GetService<IDomainObjectHost>();
          var facadeAccessor = GetFacadeAccessor(host);
          facadeAccessor.PrimeRelationship(chokes, "nmtdcxsw2wgzza04s0qbvcpyu2q4hKb1uy485ceqhjp650c4hphu9ozjviEb_tv0zvoOb3fqdkw303_20vr9y_a14vz4", null);
        }

        /// <summary>
        /// Primes a relationship of the given chokes through the facade accessor.
        /// </summary>
        /// <param name="chokes">List of chokes to prime the relationship for</param>
        private static void PrimeChokeEnclosingEquipmentFromCompressor(IEnumerable<Choke> chokes)
        {
          var host = NuSystem.GetService<IDomainObjectHost>();
          var facadeAccessor = GetFacadeAccessor(host);
          facadeAccessor.PrimeRelationship(chokes, "nairiwj4rybit5rmdv_poxvvcyzqz99j4azm144i5j9vqW745_zofdt_1y__j_lxbD3w4k_ca8w8j7y9u5v7ksgco", null);
        }

        /// <summary>
        /// Primes a relationship of the given chokes through the facade accessor.
        /// </summary>
        /// <param name="chokes">List of chokes to prime the relationship for</param>
        private static void PrimeChokeEnclosingEquipmentFromNetwork(IEnumerable<Choke> chokes)
        {
          var host = NuSystem.GetService<IDomainObjectHost>();
          var facadeAccessor = GetFacadeAccessor(host);
          facadeAccessor.PrimeRelationship(chokes, "na4g62mblez1zrhcscldhotyl3ywe5oJm4122q37c0ypz71a8i_7_bsyxog9vyg70s5n00mco4x708rgtwz24o_u2l010", null);
        }

        /// <summary>
        /// Primes a relationship of the given chokes through the facade accessor.
        /// </summary>
        /// <param name="chokes">List of chokes to prime the relationship for</param>
        private static void PrimeChokeEnclosingEquipmentFromPumpingsystem(IEnumerable<Choke> chokes)
        {
          var host = NuSystem.GetService<IDomainObjectHost>();
          var facadeAccessor = GetFacadeAccessor(host);
          facadeAccessor.PrimeRelationship(chokes, "nyybeijveb576y_cebr73k8p_yblYo95r90xriugi217yt0gr9i03i3i872ph5z_3yml9iq6n_sbsyt333dqeuxaujy9cpm", null);
        }
        
        #endregion
        
        #region Events related members

        /// <summary>
        /// Event fired on a new Choke instance making it into the data store
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Event fired on an existing Choke instance removed from the data store
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Event fired on an existing Choke instance having changes saved to the data store
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        #endregion

        private ChokeAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>
        /// Returns the immediate subtypes of the type.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return Type.EmptyTypes;
            }
        }


        internal static ChokeAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new ChokeAccessor(host);
        }

        /// <summary>
        /// Resolves the accessor for the given domain object host.
        /// </summary>
        /// <param name="host">The domain object host</param>
        /// <returns>Existing instance or a new accessor created on resolving the interaction pattern</returns>
        public new static ChokeAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (ChokeAccessor)Accessor<Choke, IImplChoke>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Returns a DB query for selecting Choke instances matching criteria. Also returns bindings for query parameters if any.
        /// </summary>
        /// <param name="dataSource">The underlying NuDb data source</param>
        /// <param name="criteria">Criteria constraints</param>
        /// <param name="parameterBindings">Query-to-criteria parameter bindings</param>
        /// <returns>Query and corresponding bindings</returns>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Maps a Choke impl to a Choke wrapper.
        /// </summary>
        /// <param name="domainObjectImpl">Choke impl instance</param>
        /// <returns>Choke wrapper instance</returns>
        public override Choke Materialize(IImplChoke domainObjectImpl)
        {
            return new Choke(this, (IDomainObjectImpl) domainObjectImpl);
        }

        /// <summary>
        /// Returns a collection of Choke facades matching criteria
        /// </summary>
        public ICollection<Choke> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// Returns a collection of Choke facades matching criteria
        /// </summary>
        public ICollection<Choke> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Returns the count of Choke wrappers matching criteria
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>
        /// Captures the query criteria.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            /// <summary>
            /// Whether the subcritical correlation is adjusted or not
            /// </summary>
            public QueryConstraint<bool> AdjustSubcriticalCorrelation;
            
            /// <summary>
            /// Gets or sets BeanSize
            /// </summary>
            public QueryConstraint<double> BeanSize;
            
            /// <summary>
            /// Gets or sets BothPhasesFlowCoefficient
            /// </summary>
            public QueryConstraint<double> BothPhasesFlowCoefficient;
            
            /// <summary>
            /// Whether the critical pressure ratio is calculated or not
            /// </summary>
            public QueryConstraint<bool> CalculateCriticalPressureRatio;
            
            /// <summary>
            /// Gets or sets GasExpansionFactor
            /// </summary>
            public QueryConstraint<double> GasExpansionFactor;
            
            /// <summary>
            /// Gets or sets CriticalCorrelation
            /// </summary>
            public QueryConstraint<ChokeCriticalCorrelation> CriticalCorrelation;
            
            /// <summary>
            /// Gets or sets CriticalPressureRatio
            /// </summary>
            public QueryConstraint<double> CriticalPressureRatio;
            
            /// <summary>
            /// Gets or sets DischargeCoefficient
            /// </summary>
            public QueryConstraint<double> DischargeCoefficient;
            
            /// <summary>
            /// Gets or sets GasPhaseFlowCoefficient
            /// </summary>
            public QueryConstraint<double> GasPhaseFlowCoefficient;
            
            /// <summary>
            /// Gets or sets HeatCapacityRatio
            /// </summary>
            public QueryConstraint<double> HeatCapacityRatio;
            
            /// <summary>
            /// Use flowrate to determine whether choke is in critical flow
            /// </summary>
            public QueryConstraint<bool> UseFlowrateForCriticalFlow;
            
            /// <summary>
            /// Use pressure ratio to determine whether choke is in critical flow
            /// </summary>
            public QueryConstraint<bool> UsePressureRatioForCriticalFlow;
            
            /// <summary>
            /// Use downstream sonic velocity to determine whether choke is in critical flow
            /// </summary>
            public QueryConstraint<bool> UseSonicDownstreamVelocityForCriticalFlow;
            
            /// <summary>
            /// Use upstream sonic velocity to determine whether choke is in critical flow
            /// </summary>
            public QueryConstraint<bool> UseSonicUpstreamVelocityForCriticalFlow;
            
            /// <summary>
            /// Gets or sets LiquidPhaseFlowCoefficient
            /// </summary>
            public QueryConstraint<double> LiquidPhaseFlowCoefficient;
            
            /// <summary>
            /// Gets or sets SubCriticalCorrelation
            /// </summary>
            public QueryConstraint<ChokeSubCriticalCorrelation> SubCriticalCorrelation;
            
            /// <summary>
            /// Gets or sets Tolerance
            /// </summary>
            public QueryConstraint<double> Tolerance;
            
            /// <summary>
            /// Gets or sets UpstreamPipeID
            /// </summary>
            public QueryConstraint<double> UpstreamPipeID;
            
            /// <summary>
            /// Flag to print detailed calculations
            /// </summary>
            public QueryConstraint<bool> PrintDetailedCalculations;
            
            /// <summary>
            /// Gets or sets GasFlowRateLimit
            /// </summary>
            public QueryConstraint<double> GasFlowRateLimit;
            
            /// <summary>
            /// Gets or sets LiquidFlowRateLimit
            /// </summary>
            public QueryConstraint<double> LiquidFlowRateLimit;
            
            /// <summary>
            /// Gets or sets MassFlowRateLimit
            /// </summary>
            public QueryConstraint<double> MassFlowRateLimit;
            
            /// <summary>
            /// Gets or sets WaterFlowRateLimit
            /// </summary>
            public QueryConstraint<double> WaterFlowRateLimit;
            
            /// <summary>
            /// Gets or sets OilFlowRateLimit
            /// </summary>
            public QueryConstraint<double> OilFlowRateLimit;
            
            /// <summary>
            /// Gets or sets FlowRateLimitType
            /// </summary>
            public QueryConstraint<FlowRateType> FlowRateLimitType;
            
            #region Constructors.

            /// <summary>
            /// Initializes a new instance of the QueryCriteria class.
            /// </summary>
            public QueryCriteria()
            {
            }
            #endregion
        }
    }
}
