using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    //
    // Facade class NodalAnalysisLimits
    //

    [Description("Facade accessor for NodalAnalysisLimits")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class NodalAnalysisLimitsAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<NodalAnalysisLimits, IImplNodalAnalysisLimits> {
        /// <summary>Invoked after new NodalAnalysisLimits instances are created.</summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created {
            add {
                base.Created += value;
            }
            remove {
                base.Created -= value;
            }
        }
        /// <summary>Invoked after NodalAnalysisLimits instances are destroyed.</summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted {
            add {
                base.Deleted += value;
            }
            remove {
                base.Deleted -= value;
            }
        }
        /// <summary>Invoked after NodalAnalysisLimits instances are modified.</summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed {
            add {
                base.Changed += value;
            }
            remove {
                base.Changed -= value;
            }
        }

        private NodalAnalysisLimitsAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host) {
        }
        
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes { get {
            return new System.Type[] {
                    };
        } }
        internal static NodalAnalysisLimitsAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) {
            return new NodalAnalysisLimitsAccessor(host);
        }
        /// <summary>
        /// Gets an instance of the accessor for a specified domain host.
        /// </summary>
        public static new NodalAnalysisLimitsAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) {
            return (NodalAnalysisLimitsAccessor)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<NodalAnalysisLimits, IImplNodalAnalysisLimits>.GetFacadeAccessor(host);
        }
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings) {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        public override NodalAnalysisLimits Materialize(IImplNodalAnalysisLimits domainObjectImpl) {
            return new NodalAnalysisLimits(this, domainObjectImpl);
        }
        /// <summary>
        /// Queries for NodalAnalysisLimits object instances.
        /// </summary>
        /// <param name="dataSource">The data source to use for the query.</param>
        /// <param name="criteria">Query criteria which comprise the where clause of the query.</param>
        /// <returns>An ICollection of NodalAnalysisLimits objects for which the specified predicate holds.</returns>
        public new System.Collections.Generic.ICollection<NodalAnalysisLimits> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria) {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// Queries for NodalAnalysisLimits object instances in a restricted fashion.
        /// </summary>
        /// <param name="dataSource">The data source to use.</param>
        /// <param name="criteria">Query criteria which comprise the where clause of the query.</param>
        /// <param name="propertyNames">An array of strings which specify the property names to materialize.</param>
        /// <returns>An ICollection of NodalAnalysisLimits objects for which the specified predicate holds.</returns>
        public new System.Collections.Generic.ICollection<NodalAnalysisLimits> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) {
            return base.Query(dataSource, criteria, propertyNames);
        }
        /// <summary>
        /// Counts the number of NodalAnalysisLimits object instances satisfying a query.
        /// </summary>
        /// <param name="dataSource">The data source to use.</param>
        /// <param name="criteria">Query criteria which comprise the where clause of the query.</param>
        /// <returns>A count of the number of objects for which the specified predicate holds.</returns>
        public new int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria) {
            return base.QueryCount(dataSource, criteria);
        }
        //
        // Query Criteria 
        //

        /// <summary>
        /// Query criteria for NodalAnalysisLimits instances
        /// This can be used to specify query constraints for each of the data properties of the class.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : Velroren.Production.Engineering.Model.StandardDomain.ModelItemAccessor.QueryCriteria {
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<FlowRateType> MaxFlowRateType;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> MaxOutflowPressure;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> MaxGasRate;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> MaxLiquidRate;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> MaxMassRate;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> InflowPoints;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> OutflowPoints;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> LimitInflow;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> LimitOutflow;
            public QueryCriteria() {
            }
        }
    }

    //
    // Facade class NodalAnalysisOperation
    //

    [Description("Facade accessor for NodalAnalysisOperation")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class NodalAnalysisOperationAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<NodalAnalysisOperation, IImplNodalAnalysisOperation> {
        /// <summary>Invoked after new NodalAnalysisOperation instances are created.</summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created {
            add {
                base.Created += value;
            }
            remove {
                base.Created -= value;
            }
        }
        /// <summary>Invoked after NodalAnalysisOperation instances are destroyed.</summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted {
            add {
                base.Deleted += value;
            }
            remove {
                base.Deleted -= value;
            }
        }
        /// <summary>Invoked after NodalAnalysisOperation instances are modified.</summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed {
            add {
                base.Changed += value;
            }
            remove {
                base.Changed -= value;
            }
        }

        private NodalAnalysisOperationAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host) {
        }
        
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes { get {
            return new System.Type[] {
                    };
        } }
        internal static NodalAnalysisOperationAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) {
            return new NodalAnalysisOperationAccessor(host);
        }
        /// <summary>
        /// Gets an instance of the accessor for a specified domain host.
        /// </summary>
        public static new NodalAnalysisOperationAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) {
            return (NodalAnalysisOperationAccessor)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<NodalAnalysisOperation, IImplNodalAnalysisOperation>.GetFacadeAccessor(host);
        }
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings) {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        public override NodalAnalysisOperation Materialize(IImplNodalAnalysisOperation domainObjectImpl) {
            return new NodalAnalysisOperation(this, domainObjectImpl);
        }
        /// <summary>
        /// Queries for NodalAnalysisOperation object instances.
        /// </summary>
        /// <param name="dataSource">The data source to use for the query.</param>
        /// <param name="criteria">Query criteria which comprise the where clause of the query.</param>
        /// <returns>An ICollection of NodalAnalysisOperation objects for which the specified predicate holds.</returns>
        public new System.Collections.Generic.ICollection<NodalAnalysisOperation> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria) {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// Queries for NodalAnalysisOperation object instances in a restricted fashion.
        /// </summary>
        /// <param name="dataSource">The data source to use.</param>
        /// <param name="criteria">Query criteria which comprise the where clause of the query.</param>
        /// <param name="propertyNames">An array of strings which specify the property names to materialize.</param>
        /// <returns>An ICollection of NodalAnalysisOperation objects for which the specified predicate holds.</returns>
        public new System.Collections.Generic.ICollection<NodalAnalysisOperation> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) {
            return base.Query(dataSource, criteria, propertyNames);
        }
        /// <summary>
        /// Counts the number of NodalAnalysisOperation object instances satisfying a query.
        /// </summary>
        /// <param name="dataSource">The data source to use.</param>
        /// <param name="criteria">Query criteria which comprise the where clause of the query.</param>
        /// <returns>A count of the number of objects for which the specified predicate holds.</returns>
        public new int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria) {
            return base.QueryCount(dataSource, criteria);
        }
        //
        // Query Criteria 
        //

        /// <summary>
        /// Query criteria for NodalAnalysisOperation instances
        /// This can be used to specify query constraints for each of the data properties of the class.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class QueryCriteria : Velroren.Production.Engineering.Model.StandardDomain.SingleBranchOperationAccessor.QueryCriteria {
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> OutletPressure;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<MeasurementPoint> MeasurementPoint;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<NodalAnalysisLimits> Limits;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<SpecialSensObject> OutflowFluidSensitivity;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<SpecialSensObject> OutflowSystemSensitivity;
            public QueryCriteria() {
            }
        }
    }

    //
    // Facade class NodalMeasurementPoint
    //

    [Description("Facade accessor for NodalMeasurementPoint")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class NodalMeasurementPointAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<NodalMeasurementPoint, IImplNodalMeasurementPoint> {
        /// <summary>Invoked after new NodalMeasurementPoint instances are created.</summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created {
            add {
                base.Created += value;
            }
            remove {
                base.Created -= value;
            }
        }
        /// <summary>Invoked after NodalMeasurementPoint instances are destroyed.</summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted {
            add {
                base.Deleted += value;
            }
            remove {
                base.Deleted -= value;
            }
        }
        /// <summary>Invoked after NodalMeasurementPoint instances are modified.</summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed {
            add {
                base.Changed += value;
            }
            remove {
                base.Changed -= value;
            }
        }

        private NodalMeasurementPointAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host) {
        }
        
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes { get {
            return new System.Type[] {
                    };
        } }
        internal static NodalMeasurementPointAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) {
            return new NodalMeasurementPointAccessor(host);
        }
        /// <summary>
        /// Gets an instance of the accessor for a specified domain host.
        /// </summary>
        public static new NodalMeasurementPointAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) {
            return (NodalMeasurementPointAccessor)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<NodalMeasurementPoint, IImplNodalMeasurementPoint>.GetFacadeAccessor(host);
        }
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings) {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        public override NodalMeasurementPoint Materialize(IImplNodalMeasurementPoint domainObjectImpl) {
            return new NodalMeasurementPoint(this, domainObjectImpl);
        }
        /// <summary>
        /// Queries for NodalMeasurementPoint object instances.
        /// </summary>
        /// <param name="dataSource">The data source to use for the query.</param>
        /// <param name="criteria">Query criteria which comprise the where clause of the query.</param>
        /// <returns>An ICollection of NodalMeasurementPoint objects for which the specified predicate holds.</returns>
        public new System.Collections.Generic.ICollection<NodalMeasurementPoint> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria) {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// Queries for NodalMeasurementPoint object instances in a restricted fashion.
        /// </summary>
        /// <param name="dataSource">The data source to use.</param>
        /// <param name="criteria">Query criteria which comprise the where clause of the query.</param>
        /// <param name="propertyNames">An array of strings which specify the property names to materialize.</param>
        /// <returns>An ICollection of NodalMeasurementPoint objects for which the specified predicate holds.</returns>
        public new System.Collections.Generic.ICollection<NodalMeasurementPoint> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) {
            return base.Query(dataSource, criteria, propertyNames);
        }
        /// <summary>
        /// Counts the number of NodalMeasurementPoint object instances satisfying a query.
        /// </summary>
        /// <param name="dataSource">The data source to use.</param>
        /// <param name="criteria">Query criteria which comprise the where clause of the query.</param>
        /// <returns>A count of the number of objects for which the specified predicate holds.</returns>
        public new int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria) {
            return base.QueryCount(dataSource, criteria);
        }
        //
        // Query Criteria 
        //

        /// <summary>
        /// Query criteria for NodalMeasurementPoint instances
        /// This can be used to specify query constraints for each of the data properties of the class.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class QueryCriteria : Velroren.Production.Engineering.Model.StandardDomain.MeasurementPointAccessor.QueryCriteria {
            public QueryCriteria() {
            }
        }
    }

    //
    // Facade class Option
    //

    [Description("Facade accessor for Option")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class OptionAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<Option, IImplOption> {

        private OptionAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host) {
        }
        
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes { get {
            return new System.Type[] {
                        typeof(BoolOption),
                        typeof(DoubleOptionBase),
                        typeof(IntegerOption),
                        typeof(StringOption)};
        } }
        internal static OptionAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) {
            return new OptionAccessor(host);
        }
        /// <summary>
        /// Gets an instance of the accessor for a specified domain host.
        /// </summary>
        public static new OptionAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) {
            return (OptionAccessor)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<Option, IImplOption>.GetFacadeAccessor(host);
        }
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings) {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        public override Option Materialize(IImplOption domainObjectImpl) {
            if (domainObjectImpl.IsGood) {
                throw new System.InvalidOperationException("This {0} object instance ({1}) should not occur in an isGood database since it is abstract. Is the model missing an entry in its schema map?");
            }
            return new NullOption(this, domainObjectImpl);
        }
        private class NullOption : Option {
            [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
            public NullOption(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : 
                    base(accessor, domainObjectImpl) {
            }
        }
        /// <summary>
        /// Queries for Option object instances.
        /// </summary>
        /// <param name="dataSource">The data source to use for the query.</param>
        /// <param name="criteria">Query criteria which comprise the where clause of the query.</param>
        /// <returns>An ICollection of Option objects for which the specified predicate holds.</returns>
        public new System.Collections.Generic.ICollection<Option> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria) {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// Queries for Option object instances in a restricted fashion.
        /// </summary>
        /// <param name="dataSource">The data source to use.</param>
        /// <param name="criteria">Query criteria which comprise the where clause of the query.</param>
        /// <param name="propertyNames">An array of strings which specify the property names to materialize.</param>
        /// <returns>An ICollection of Option objects for which the specified predicate holds.</returns>
        public new System.Collections.Generic.ICollection<Option> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) {
            return base.Query(dataSource, criteria, propertyNames);
        }
        /// <summary>
        /// Counts the number of Option object instances satisfying a query.
        /// </summary>
        /// <param name="dataSource">The data source to use.</param>
        /// <param name="criteria">Query criteria which comprise the where clause of the query.</param>
        /// <returns>A count of the number of objects for which the specified predicate holds.</returns>
        public new int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria) {
            return base.QueryCount(dataSource, criteria);
        }
        //
        // Query Criteria 
        //

        /// <summary>
        /// Query criteria for Option instances
        /// This can be used to specify query constraints for each of the data properties of the class.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class QueryCriteria : Velroren.Production.Engineering.Model.StandardDomain.ModelItemAccessor.QueryCriteria {
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> Name;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<OptionCollection> Collection;
            public QueryCriteria() {
            }
        }
    }
}
