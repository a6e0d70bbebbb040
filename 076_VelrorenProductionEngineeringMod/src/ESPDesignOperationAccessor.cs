/*
 * Gives typed access to ESPDesignOperation domain objects of an IDomainObjectHost through the
 * generic Accessor base class. Construction is private: CreateAccessor builds instances inside the
 * assembly, and GetFacadeAccessor gets the host's instance and casts it. Queries take a
 * QueryCriteria that extends SingleBranchOperationAccessor.QueryCriteria, so it holds the
 * inherited constraints plus the design-specific fields declared here. Every query method forwards
 * to the base unchanged. Materialize wraps an implementation object in the ESPDesignOperation
 * facade. The Created, Deleted and Changed events store their handlers on the base class events.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    
    /// <summary>
    /// Facade accessor for ESPDesignOperation
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Facade accessor for ESPDesignOperation")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    public class ESPDesignOperationAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<ESPDesignOperation, IImplESPDesignOperation>
    {
        /// <summary>
        /// Event wrapper for Created event
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created
        {
            add
            {
                // The handler goes to the base class's Created event, so adding here or through
                // the base reaches the same subscription.
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }

        /// <summary>
        /// Event wrapper for Deleted event
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += value;
            }
            remove
            {
                // Removal goes through the base Deleted event, which is the same event that add
                // used.
                base.Deleted -= value;
            }
        }

        /// <summary>
        /// Event wrapper for Changed event
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed
        {
            add
            {
                base.Changed += value;
            }
            remove
            {
                // Pairs with the add accessor above: both act on base.Changed.
                base.Changed -= value;
            }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        public partial class QueryCriteria : SingleBranchOperationAccessor.QueryCriteria
        {
            /// <summary>
            /// Each field constrains one property and is typed to that property's values. Here that
            /// means double values for the pressure, rate, depth, frequency and factor fields.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> OutletPressure;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> DesignProductionRate;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> PumpDepth;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> DesignFrequency;
            
            /// <summary>
            /// HasGasSeparator, UseStageByStageCalc, UseViscosityCorrection and ReplacePumps are
            /// the bool constraints in this criteria.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> HasGasSeparator;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> GasSeparatorEfficiency;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> UseStageByStageCalc;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> HeadFactor;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> FlowrateFactor;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> PowerFactor;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> UseViscosityCorrection;
            
            /// <summary>
            /// PumpReference, PumpManufacturer, PumpModel and PumpSeries constrain string
            /// properties.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> PumpReference;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> PumpManufacturer;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> PumpModel;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> PumpDiameter;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> PumpMaxFlowRate;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> PumpMinFlowRate;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> PumpBaseFrequency;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> PumpOperatingFrequency;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> PumpSeries;
            
            /// <summary>
            /// This is the only int constraint, so it takes whole-number stage counts.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<int> PumpNumberStages;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> ReplacePumps;
            
            /// <summary>
            /// The field name differs from its type: it constrains ViscosityCorrectionType with
            /// ViscosityCorrectionFactors values.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<ViscosityCorrectionFactors> ViscosityCorrectionType;
            
            /// <summary>
            /// Takes an ESPCatalogData object, the same type that the CatalogData constraint in
            /// ESPCoefficientAccessor.QueryCriteria uses.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<ESPCatalogData> PumpCatalogData;
        }

        /// <summary>
        /// Private, so instances come only from CreateAccessor in this class.
        /// </summary>
        private ESPDesignOperationAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host)
        {
        }
        
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                // No subtypes are reported. A new zero-length array is returned on every get.
                return new System.Type[0];
            }
        }
        
        /// <summary>
        /// Internal accessor creator
        /// </summary>
        internal static ESPDesignOperationAccessor CreateAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            // The only place an instance is built. Being internal, it cannot be called from
            // outside the assembly.
            return new ESPDesignOperationAccessor(host);
        }
        
        public static ESPDesignOperationAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            // The generic base returns the host's accessor for ESPDesignOperation, and the cast
            // narrows it to this class. It throws InvalidCastException if the host holds another
            // Accessor type, and passes null through as null.
            return ((ESPDesignOperationAccessor)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<ESPDesignOperation, IImplESPDesignOperation>.GetFacadeAccessor(host)));
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, ESPDesignOperationAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Restricting criteria to this QueryCriteria type keeps the constraints to this type
            // and its base criteria. The base builds the query and assigns parameterBindings.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        public override ESPDesignOperation Materialize(IImplESPDesignOperation domainObjectImpl)
        {
            // The new facade object receives both this accessor and the implementation it wraps.
            return new ESPDesignOperation(this, domainObjectImpl);
        }

        public System.Collections.Generic.ICollection<ESPDesignOperation> Query(INuDataSource dataSource, ESPDesignOperationAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public System.Collections.Generic.ICollection<ESPDesignOperation> Query(INuDataSource dataSource, ESPDesignOperationAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            // Forwards propertyNames to the base unchanged, so this accessor does no filtering of
            // names itself.
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, ESPDesignOperationAccessor.QueryCriteria criteria)
        {
            // Counts what the base matches for these criteria, without returning the objects.
            return base.QueryCount(dataSource, criteria);
        }
    }
}
