/*
 * Gives callers typed access to WellCalibrationOperation objects. GetFacadeAccessor fetches the
 * host's instance from the generic Accessor base and casts it to this type. The query methods take
 * the typed QueryCriteria and pass it to the base unchanged, whether they return a select query
 * with its parameter bindings, a collection of facades, or a count. Materialize wraps each
 * implementation object in a WellCalibrationOperation that holds this accessor. The Created,
 * Deleted and Changed events pass subscriptions straight through to the base.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Immutable;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for WellCalibrationOperation")]
    public class WellCalibrationOperationAccessor : Accessor<WellCalibrationOperation, IImplWellCalibrationOperation>
    {
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : SingleBranchOperationAccessor.QueryCriteria
        {
            
            
            public QueryConstraint<CalibrationProcessType> CalibrationProcessType;
            
            public QueryConstraint<CalibrationFluidType> FluidType;
            
            public QueryConstraint<double> PressureWeightFactor;
            
            public QueryConstraint<double> TemperatureWeightFactor;
            
            /// <summary>
            /// A bool constraint; the other eight are typed by double or by domain and option
            /// types.
            /// </summary>
            public QueryConstraint<bool> OverrideHeatTransferOptions;
            
            public QueryConstraint<FlowCorrelation> FlowCorrelation;
            
            public QueryConstraint<HeatTransferOptions> HeatTransferOptions;
            
            /// <summary>
            /// CalibrationParameters and TestData are typed by the single objects
            /// WellCalibrationParameter and WellCalibrationTestData, not by collections.
            /// </summary>
            public QueryConstraint<WellCalibrationParameter> CalibrationParameters;
            
            public QueryConstraint<WellCalibrationTestData> TestData;
        }

        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }
        /// <summary>
        /// The add and remove accessors forward to the base Deleted event; this class stores no
        /// delegates for it.
        /// </summary>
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

        private WellCalibrationOperationAccessor(IDomainObjectHost host) : 
                base(host)
        {
        }

        /// <summary>
        /// This accessor lists no subtypes. A new zero-length array is built on every read, so
        /// callers never share one instance.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[] {
                };
            }
        }

        /// <summary>
        /// The only way to construct this accessor from outside the class, because the constructor
        /// is private. It is internal, so it is visible only within this assembly.
        /// </summary>
        internal static WellCalibrationOperationAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new WellCalibrationOperationAccessor(host);
        }

        public static WellCalibrationOperationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The static call on the base type supplies the instance, and the cast fails with
            // InvalidCastException if that instance is not a WellCalibrationOperationAccessor.
            return (WellCalibrationOperationAccessor)Accessor<WellCalibrationOperation, IImplWellCalibrationOperation>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// The out array is filled by the base call and returned to the caller as it is.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, WellCalibrationOperationAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings) {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public override WellCalibrationOperation Materialize(IImplWellCalibrationOperation domainObjectImpl)
        {
            return new WellCalibrationOperation(this, domainObjectImpl);
        }

        /// <summary>
        /// The new modifier hides the inherited Query; the call still goes to base.Query with the
        /// same arguments.
        /// </summary>
        public new ICollection<WellCalibrationOperation> Query(INuDataSource dataSource, WellCalibrationOperationAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// This overload also passes propertyNames to the base; any filtering of properties happens
        /// there, not here.
        /// </summary>
        public ICollection<WellCalibrationOperation> Query(INuDataSource dataSource, WellCalibrationOperationAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, WellCalibrationOperationAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
    }
}
