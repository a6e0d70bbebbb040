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
    /// Facade accessor for ModelItem
    /// </summary>
    [Description("Facade accessor for ModelItem")]
    [ExcludeFromCodeCoverage]
    public partial class ModelItemAccessor :
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<ModelItem, IImplModelItem>
    {
        private ModelItemAccessor(IDomainObjectHost host) : base(host) { }

        /// <summary>Gets the types immediately derived from the accessed type.</summary>
        
        protected override IList<global::System.Type> ImmediateSubtypes =>
            new global::System.Type[]
            {
                typeof(Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData), typeof(Velroren.Production.Engineering.Model.StandardDomain.BaseVariable), typeof(Velroren.Production.Engineering.Model.StandardDomain.BlackOilCalibration), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData), typeof(Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection), typeof(Velroren.Production.Engineering.Model.StandardDomain.CalibrationPoint), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.CoatingHeatTransfer), typeof(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel), typeof(Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPoint), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.CompletionConingPoint), typeof(Velroren.Production.Engineering.Model.StandardDomain.FluidComponentFraction), typeof(Velroren.Production.Engineering.Model.StandardDomain.FluidBinaryCoefficient), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.FluidComponent), typeof(Velroren.Production.Engineering.Model.StandardDomain.CompressorCurveData), typeof(Velroren.Production.Engineering.Model.StandardDomain.Connection), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.CurveData), typeof(Velroren.Production.Engineering.Model.StandardDomain.RelativePermeabilityPoint), typeof(Velroren.Production.Engineering.Model.StandardDomain.DeviationSurvey), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.DoubleValue), typeof(Velroren.Production.Engineering.Model.StandardDomain.EmulsionCollection), typeof(Velroren.Production.Engineering.Model.StandardDomain.EmulsionPoint), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.EquipmentLocation), typeof(Velroren.Production.Engineering.Model.StandardDomain.ESPCoefficient), typeof(Velroren.Production.Engineering.Model.StandardDomain.ESPMotorCatalogData), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.ESPMotorCoefficient), typeof(Velroren.Production.Engineering.Model.StandardDomain.CableCatalogData), typeof(Velroren.Production.Engineering.Model.StandardDomain.WellCalibrationParameter), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.WellCalibrationTestData), typeof(Velroren.Production.Engineering.Model.StandardDomain.WellCalibrationScalarItem), typeof(Velroren.Production.Engineering.Model.StandardDomain.WellCalibrationParameterFactor), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.MeasuredDataPoint), typeof(Velroren.Production.Engineering.Model.StandardDomain.ValveCatalogData), typeof(Velroren.Production.Engineering.Model.StandardDomain.ValveCoefficient), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.FolderView), typeof(Velroren.Production.Engineering.Model.StandardDomain.VpcGasLiftValve), typeof(Velroren.Production.Engineering.Model.StandardDomain.GeothermalSurvey), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.GravelPack), typeof(Velroren.Production.Engineering.Model.StandardDomain.HeatTransferOptions), typeof(Velroren.Production.Engineering.Model.StandardDomain.IPRModelDataPoint), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.Model), typeof(Velroren.Production.Engineering.Model.StandardDomain.TpaCorrosionModel), typeof(Velroren.Production.Engineering.Model.StandardDomain.DeWaardCorrosionModel), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.MAOPModel), typeof(Velroren.Production.Engineering.Model.StandardDomain.RiskIndexLimits), typeof(Velroren.Production.Engineering.Model.StandardDomain.ModelProperty), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.BoosterParameterBag), typeof(Velroren.Production.Engineering.Model.StandardDomain.MultiPhaseFlowCorrelation), typeof(Velroren.Production.Engineering.Model.StandardDomain.NamedItem), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.Network), typeof(Velroren.Production.Engineering.Model.StandardDomain.NetworkView), typeof(Velroren.Production.Engineering.Model.StandardDomain.NodalAnalysisLimits), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.Operation), typeof(Velroren.Production.Engineering.Model.StandardDomain.Option), typeof(Velroren.Production.Engineering.Model.StandardDomain.PositionedTubingSection), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.PipeHeatTransfer), typeof(Velroren.Production.Engineering.Model.StandardDomain.PQCurve), typeof(Velroren.Production.Engineering.Model.StandardDomain.PQData), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.Range), typeof(Velroren.Production.Engineering.Model.StandardDomain.ReciprocatingCompressorCurveData), typeof(Velroren.Production.Engineering.Model.StandardDomain.ReciprocatingCompressorCurveDataItem), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.SinglePhaseFlowCorrelation), typeof(Velroren.Production.Engineering.Model.StandardDomain.CalibrationTestData), typeof(Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorData), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.TrajectoryMeasurement), typeof(Velroren.Production.Engineering.Model.StandardDomain.UnitSet), typeof(Velroren.Production.Engineering.Model.StandardDomain.UnitSetElement), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.UserProfile), typeof(Velroren.Production.Engineering.Model.StandardDomain.ViscosityPoint), typeof(Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurvey), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveyPoint), typeof(Velroren.Production.Engineering.Model.StandardDomain.WellTrajectory), typeof(Velroren.Production.Engineering.Model.StandardDomain.ZoneLink), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.GISShapeFileLayerProperty), typeof(Velroren.Production.Engineering.Model.StandardDomain.GISWMSLayerProperty), typeof(Velroren.Production.Engineering.Model.StandardDomain.GISArcGISLayerProperty), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.GISSettings), typeof(Velroren.Production.Engineering.Model.StandardDomain.GISElevationSettings), typeof(Velroren.Production.Engineering.Model.StandardDomain.ProductionLogData), 
                typeof(Velroren.Production.Engineering.Model.StandardDomain.AnnotationLocation)
            };

        /// <summary>Creates a new accessor.</summary>
        /// <param name="host">The <see cref="Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost" />
        /// instance to which accessing object is attached.</param>
		internal static ModelItemAccessor Create(IDomainObjectHost host)
		{
			return new ModelItemAccessor(host);
		}

        /// <summary>Gets the accessor object from the object host.</summary>
        /// <param name="host">Object host.</param>
        /// <returns>ModelItem accessor.</returns>
        public static new ModelItemAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return (ModelItemAccessor)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<ModelItem, IImplModelItem>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Returns a database query for the given query criteria.
        /// </summary>
        /// <param name="dataSource">The data source to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <param name="parameterBindings">Output parameter: Value operands for parameterized query evaluation.</param>
        /// <returns>The database query.</returns>
        public ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, ModelItemAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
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
        public override Velroren.Production.Engineering.Model.StandardDomain.ModelItem Materialize(IImplModelItem domainObjectImpl)
        {
            if (domainObjectImpl.IsGood)
            {
                throw new InvalidOperationException(Infrastructure.Appl.Errors.DomainObjectCreationException.Message());
            }
            return new NullModelItem(this, domainObjectImpl);
        }
        /// <summary>
        /// Queries for ModelItem instances from the given database source.
        /// </summary>
        /// <param name="dataSource">The database to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>A collection of ModelItem instances.</returns>
        public System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.StandardDomain.ModelItem> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, ModelItemAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// Queries for ModelItem instances from the given database source.
        /// </summary>
        /// <param name="dataSource">The database to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <param name="propertyNames">The properties to query.</param>
        /// <returns>A collection of ModelItem instances.</returns>
        public System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.StandardDomain.ModelItem> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, ModelItemAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>Queries count of ModelItem instances from the given data source.</summary>
        /// <param name="dataSource">The data source to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>Count of instances.</returns>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, ModelItemAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>Placeholder facade for domain objects of the abstract ModelItem type.</summary>
        private class NullModelItem : ModelItem
        {
            [ExcludeFromCodeCoverage]
            public NullModelItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }
        }

		/// <summary>Query criteria for ModelItem.</summary>
        [ExcludeFromCodeCoverage]
		public partial class QueryCriteria : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryCriteria
		{
			/// <summary>Id</summary>
		    public QueryConstraint<int> Id;

			/// <summary>InsertUser</summary>
		    public QueryConstraint<string> InsertUser;

			/// <summary>InsertDate</summary>
		    public QueryConstraint<DateTime> InsertDate;

			/// <summary>UpdateUser</summary>
		    public QueryConstraint<string> UpdateUser;

			/// <summary>UpdateDate</summary>
		    public QueryConstraint<DateTime> UpdateDate;
		}
    }
}
