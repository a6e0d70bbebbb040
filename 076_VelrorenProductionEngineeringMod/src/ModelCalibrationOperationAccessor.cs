using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for ModelCalibrationOperation
    /// </summary>
    [Description("Facade accessor for ModelCalibrationOperation")]
    [ExcludeFromCodeCoverage]
    public class ModelCalibrationOperationAccessor :
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<ModelCalibrationOperation, IImplModelCalibrationOperation>
    {
        private ModelCalibrationOperationAccessor(IDomainObjectHost host) : base(host) { }

        /// <summary>Gets the types immediately derived from the accessed type.</summary>
        
        protected override IList<global::System.Type> ImmediateSubtypes =>
            new global::System.Type[]
            {
                typeof(Velroren.Production.Engineering.Model.StandardDomain.DataComparisonOperation), typeof(Velroren.Production.Engineering.Model.StandardDomain.DataMatchingOperation)
            };

        /// <summary>Creates a new accessor.</summary>
        /// <param name="host">The <see cref="Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost" />
        /// instance to which accessing object is attached.</param>
		internal static ModelCalibrationOperationAccessor Create(IDomainObjectHost host)
		{
			return new ModelCalibrationOperationAccessor(host);
		}

        /// <summary>Gets the accessor object from the object host.</summary>
        /// <param name="host">Object host.</param>
        /// <returns>ModelCalibrationOperation accessor.</returns>
        public static new ModelCalibrationOperationAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return (ModelCalibrationOperationAccessor)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<ModelCalibrationOperation, IImplModelCalibrationOperation>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Returns a database query for the given query criteria.
        /// </summary>
        /// <param name="dataSource">The data source to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <param name="parameterBindings">Output parameter: Value operands for parameterized query evaluation.</param>
        /// <returns>The database query.</returns>
        public ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, ModelCalibrationOperationAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
             return base.GetQuery(dataSource, criteria, out parameterBindings);
        }


        /// <summary>Creates a facade object given its corresponding domain object.</summary>
        /// <remarks>
        /// Materialization is the process of creating a facade object to represent a given domain object.
        /// It distinguishes the facade object graph from the domain object graph. As such, the facade object
        /// serves as a light weight "presenter" for the domain object and caches copies of the domain object's
        /// property values.
        /// </remarks>
        /// <param name="domainObjectImpl">The domain object whose properties will be exposed by
        /// the facade object being created.</param>
        public override Velroren.Production.Engineering.Model.StandardDomain.ModelCalibrationOperation Materialize(IImplModelCalibrationOperation domainObjectImpl)
        {
            if (domainObjectImpl.IsGood)
            {
                throw new InvalidOperationException(Infrastructure.Appl.Errors.DomainObjectCreationException.Message());
            }
            return new NullModelCalibrationOperation(this, domainObjectImpl);
        }
        /// <summary>
        /// Queries for ModelCalibrationOperation instances from the given database source.
        /// </summary>
        /// <param name="dataSource">The database to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>A collection of ModelCalibrationOperation instances.</returns>
        public System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.StandardDomain.ModelCalibrationOperation> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, ModelCalibrationOperationAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// Queries for ModelCalibrationOperation instances from the given database source.
        /// </summary>
        /// <param name="dataSource">The database to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <param name="propertyNames">The properties to query.</param>
        /// <returns>A collection of ModelCalibrationOperation instances.</returns>
        public System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.StandardDomain.ModelCalibrationOperation> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, ModelCalibrationOperationAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>Queries count of ModelCalibrationOperation instances from the given data source.</summary>
        /// <param name="dataSource">The data source to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>Count of instances.</returns>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, ModelCalibrationOperationAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>Placeholder facade for domain objects of the abstract ModelCalibrationOperation type.</summary>
        private class NullModelCalibrationOperation : ModelCalibrationOperation
        {
            [ExcludeFromCodeCoverage]
            public NullModelCalibrationOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }
        }

		/// <summary>Query criteria for ModelCalibrationOperation.</summary>
        [ExcludeFromCodeCoverage]
		public partial class QueryCriteria : SingleBranchOperationAccessor.QueryCriteria
		{
			/// <summary>GasFlowRate</summary>
		    public QueryConstraint<double> GasFlowRate;

			/// <summary>LiquidFlowRate</summary>
		    public QueryConstraint<double> LiquidFlowRate;

			/// <summary>MassFlowRate</summary>
		    public QueryConstraint<double> MassFlowRate;

			/// <summary>InletPressure</summary>
		    public QueryConstraint<double> InletPressure;

			/// <summary>OutletPressure</summary>
		    public QueryConstraint<double> OutletPressure;

			/// <summary>FlowRateType</summary>
		    public QueryConstraint<FlowRateType> FlowRateType;

			/// <summary>WellLevelSurveyDataGuid</summary>
		    public QueryConstraint<string> WellLevelSurveyDataGuid;

			/// <summary>FlowlineSurveyDataGuid</summary>
		    public QueryConstraint<string> FlowlineSurveyDataGuid;

			/// <summary>WellSurveyName</summary>
		    public QueryConstraint<string> WellSurveyName;

			/// <summary>WellSurveyDate</summary>
		    public QueryConstraint<DateTime> WellSurveyDate;

			/// <summary>WellSurveyOilRate</summary>
		    public QueryConstraint<double> WellSurveyOilRate;

			/// <summary>WellSurveyGasRate</summary>
		    public QueryConstraint<double> WellSurveyGasRate;

			/// <summary>WellSurveyWaterRate</summary>
		    public QueryConstraint<double> WellSurveyWaterRate;

			/// <summary>WellSurveyWaterOilRatio</summary>
		    public QueryConstraint<double> WellSurveyWaterOilRatio;

			/// <summary>WellSurveyWaterGasRatio</summary>
		    public QueryConstraint<double> WellSurveyWaterGasRatio;

			/// <summary>WellSurveyComment</summary>
		    public QueryConstraint<string> WellSurveyComment;

			/// <summary>WellSurveyType</summary>
		    public QueryConstraint<string> WellSurveyType;

			/// <summary>WellSurveyPhase</summary>
		    public QueryConstraint<string> WellSurveyPhase;

			/// <summary>UseWellSurveyData</summary>
		    public QueryConstraint<bool> UseWellSurveyData;

			/// <summary>FlSurveyName</summary>
		    public QueryConstraint<string> FlSurveyName;

			/// <summary>FlSurveyDate</summary>
		    public QueryConstraint<DateTime> FlSurveyDate;

			/// <summary>FlSurveyOilRate</summary>
		    public QueryConstraint<double> FlSurveyOilRate;

			/// <summary>FlSurveyGasRate</summary>
		    public QueryConstraint<double> FlSurveyGasRate;

			/// <summary>FlSurveyWaterRate</summary>
		    public QueryConstraint<double> FlSurveyWaterRate;

			/// <summary>FlSurveyWaterOilRatio</summary>
		    public QueryConstraint<double> FlSurveyWaterOilRatio;

			/// <summary>FlSurveyWaterGasRatio</summary>
		    public QueryConstraint<double> FlSurveyWaterGasRatio;

			/// <summary>FlSurveyComment</summary>
		    public QueryConstraint<string> FlSurveyComment;

			/// <summary>FlSurveyType</summary>
		    public QueryConstraint<string> FlSurveyType;

			/// <summary>FlSurveyPhase</summary>
		    public QueryConstraint<string> FlSurveyPhase;

			/// <summary>UseFlSurveyData</summary>
		    public QueryConstraint<bool> UseFlSurveyData;

			/// <summary>DefaultProfilePlotOption</summary>
		    public QueryConstraint<DefaultProfilePlot> DefaultProfilePlotOption;

			/// <summary>SwapAngle</summary>
		    public QueryConstraint<double> SwapAngle;

			/// <summary>EnableOverrideTransferOptions</summary>
		    public QueryConstraint<bool> EnableOverrideTransferOptions;

			/// <summary>EnableOverrideSurveyData</summary>
		    public QueryConstraint<bool> EnableOverrideSurveyData;

			/// <summary>OverrideWellTransferOptions</summary>
		    public QueryConstraint<HeatTransferOptions> OverrideWellTransferOptions;

			/// <summary>OverrideFlowlineTransferOptions</summary>
		    public QueryConstraint<HeatTransferOptions> OverrideFlowlineTransferOptions;

			/// <summary>WellLevelMeasuredData</summary>
		    public QueryConstraint<MeasuredDataPoint> WellLevelMeasuredData;

			/// <summary>FlowlineMeasuredData</summary>
		    public QueryConstraint<MeasuredDataPoint> FlowlineMeasuredData;

			/// <summary>VerticalFlowCorrelations</summary>
		    public QueryConstraint<MultiPhaseFlowCorrelation> VerticalFlowCorrelations;

			/// <summary>HorizontalFlowCorrelations</summary>
		    public QueryConstraint<MultiPhaseFlowCorrelation> HorizontalFlowCorrelations;
		}
    }
}
