// Written for the build: the facades' interface properties whose getters and setters are missing:
// each reads (and writes) the implementation's property of its name, facades in place of
// implementation objects.
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    partial class BlackOilFluid
    {
        public IDomainObjectCollection<ViscosityPoint> ViscosityData
        {
            get { return new FacadeCollection<ViscosityPoint>(FacadeAccessor.Host, ((IImplBlackOilFluid)Implementation).ViscosityData); }
        }
    }

    partial class Borehole
    {
        public IDomainObjectCollection<BoreholeGeothermalSurvey> GeoSurveys
        {
            get { return new FacadeCollection<BoreholeGeothermalSurvey>(FacadeAccessor.Host, ((IImplBorehole)Implementation).GeoSurveys); }
        }

        public IDomainObjectCollection<Borehole> Sidetracks
        {
            get { return new FacadeCollection<Borehole>(FacadeAccessor.Host, ((IImplBorehole)Implementation).Sidetracks); }
        }

        public IDomainObjectCollection<WellString> WellStrings
        {
            get { return new FacadeCollection<WellString>(FacadeAccessor.Host, ((IImplBorehole)Implementation).WellStrings); }
        }

        public IDomainObjectCollection<ZoneLink> ZoneLinks
        {
            get { return new FacadeCollection<ZoneLink>(FacadeAccessor.Host, ((IImplBorehole)Implementation).ZoneLinks); }
        }
    }

    partial class CalibrationCollection
    {
        public IDomainObjectCollection<CalibrationPoint> Points
        {
            get { return new FacadeCollection<CalibrationPoint>(FacadeAccessor.Host, ((IImplCalibrationCollection)Implementation).Points); }
        }
    }

    partial class CompositionalFluid
    {
        public IDomainObjectCollection<FluidComponentFraction> ComponentFractions
        {
            get { return new FacadeCollection<FluidComponentFraction>(FacadeAccessor.Host, ((IImplCompositionalFluid)Implementation).ComponentFractions); }
        }
    }

    partial class CompressorCatalogData
    {
        public IDomainObjectCollection<CompressorCurveData> PerformanceCurve
        {
            get { return new FacadeCollection<CompressorCurveData>(FacadeAccessor.Host, ((IImplCompressorCatalogData)Implementation).PerformanceCurve); }
        }
    }

    partial class Connection
    {
        public IDomainObjectCollection<MeasurementPoint> Measurements
        {
            get { return new FacadeCollection<MeasurementPoint>(FacadeAccessor.Host, ((IImplConnection)Implementation).Measurements); }
        }
    }

    partial class EmulsionCollection
    {
        public IDomainObjectCollection<EmulsionPoint> Points
        {
            get { return new FacadeCollection<EmulsionPoint>(FacadeAccessor.Host, ((IImplEmulsionCollection)Implementation).Points); }
        }
    }

    partial class ESPCatalogData
    {
        public IDomainObjectCollection<ESPCoefficient> Coefficients
        {
            get { return new FacadeCollection<ESPCoefficient>(FacadeAccessor.Host, ((IImplESPCatalogData)Implementation).Coefficients); }
        }

        public IDomainObjectCollection<CurveData> PerformanceCurve
        {
            get { return new FacadeCollection<CurveData>(FacadeAccessor.Host, ((IImplESPCatalogData)Implementation).PerformanceCurve); }
        }
    }

    partial class ESPMotorCatalogData
    {
        public IDomainObjectCollection<ESPMotorCoefficient> MotorCoefficients
        {
            get { return new FacadeCollection<ESPMotorCoefficient>(FacadeAccessor.Host, ((IImplESPMotorCatalogData)Implementation).MotorCoefficients); }
        }
    }

    partial class Flowline
    {
        public IDomainObjectCollection<DetailedGeographicSurvey> DetailedGeographicSurveys
        {
            get { return new FacadeCollection<DetailedGeographicSurvey>(FacadeAccessor.Host, ((IImplFlowline)Implementation).DetailedGeographicSurveys); }
        }

        public IDomainObjectCollection<BasicDeviationSurvey> DeviationSurveys
        {
            get { return new FacadeCollection<BasicDeviationSurvey>(FacadeAccessor.Host, ((IImplFlowline)Implementation).DeviationSurveys); }
        }

        public IDomainObjectCollection<FlowlineGeothermalSurvey> GeoSurveys
        {
            get { return new FacadeCollection<FlowlineGeothermalSurvey>(FacadeAccessor.Host, ((IImplFlowline)Implementation).GeoSurveys); }
        }

        public IDomainObjectCollection<SimpleGeographicSurvey> SimpleGeographicSurveys
        {
            get { return new FacadeCollection<SimpleGeographicSurvey>(FacadeAccessor.Host, ((IImplFlowline)Implementation).SimpleGeographicSurveys); }
        }
    }

    partial class FluidComponent
    {
        public IDomainObjectCollection<FluidBinaryCoefficient> BinaryCoefficients1
        {
            get { return new FacadeCollection<FluidBinaryCoefficient>(FacadeAccessor.Host, ((IImplFluidComponent)Implementation).BinaryCoefficients1); }
        }

        public IDomainObjectCollection<FluidBinaryCoefficient> BinaryCoefficients2
        {
            get { return new FacadeCollection<FluidBinaryCoefficient>(FacadeAccessor.Host, ((IImplFluidComponent)Implementation).BinaryCoefficients2); }
        }

        public IDomainObjectCollection<FluidComponentFraction> UsedBy
        {
            get { return new FacadeCollection<FluidComponentFraction>(FacadeAccessor.Host, ((IImplFluidComponent)Implementation).UsedBy); }
        }
    }

    partial class FluidLink
    {
        public IDomainObjectCollection<CompletionConingPoint> ConingData
        {
            get { return new FacadeCollection<CompletionConingPoint>(FacadeAccessor.Host, ((IImplFluidLink)Implementation).ConingData); }
        }

        public IDomainObjectCollection<Fluid> Fluids
        {
            get { return new FacadeCollection<Fluid>(FacadeAccessor.Host, ((IImplFluidLink)Implementation).Fluids); }
        }

        public IDomainObjectCollection<CompletionModel> InflowModels
        {
            get { return new FacadeCollection<CompletionModel>(FacadeAccessor.Host, ((IImplFluidLink)Implementation).InflowModels); }
        }

        public IDomainObjectCollection<CompletionTestPoint> TestData
        {
            get { return new FacadeCollection<CompletionTestPoint>(FacadeAccessor.Host, ((IImplFluidLink)Implementation).TestData); }
        }
    }

    partial class FolderView
    {
        public IDomainObjectCollection<ItemView> Items
        {
            get { return new FacadeCollection<ItemView>(FacadeAccessor.Host, ((IImplFolderView)Implementation).Items); }
        }

        public IDomainObjectCollection<FolderView> SubFolders
        {
            get { return new FacadeCollection<FolderView>(FacadeAccessor.Host, ((IImplFolderView)Implementation).SubFolders); }
        }
    }

    partial class GenericPumpCatalogData
    {
        public IDomainObjectCollection<CurveData> PerformanceCurve
        {
            get { return new FacadeCollection<CurveData>(FacadeAccessor.Host, ((IImplGenericPumpCatalogData)Implementation).PerformanceCurve); }
        }
    }

    partial class GLDipOperation
    {
        public IDomainObjectCollection<BoundaryPair> BoundaryConditions
        {
            get { return new FacadeCollection<BoundaryPair>(FacadeAccessor.Host, ((IImplGLDipOperation)Implementation).BoundaryConditions); }
        }

        public IDomainObjectCollection<RateConstraintItem> RateConstraints
        {
            get { return new FacadeCollection<RateConstraintItem>(FacadeAccessor.Host, ((IImplGLDipOperation)Implementation).RateConstraints); }
        }

        public IDomainObjectCollection<SensitivityVariable> SensitivityList
        {
            get { return new FacadeCollection<SensitivityVariable>(FacadeAccessor.Host, ((IImplGLDipOperation)Implementation).SensitivityList); }
        }
    }

    partial class GlobalCatalog
    {
        public IDomainObjectCollection<CatalogVersion> Versions
        {
            get { return new FacadeCollection<CatalogVersion>(FacadeAccessor.Host, ((IImplGlobalCatalog)Implementation).Versions); }
        }
    }

    partial class GroupEntity
    {
        public IDomainObjectCollection<GroupItemId> GroupItemIds
        {
            get { return new FacadeCollection<GroupItemId>(FacadeAccessor.Host, ((IImplGroupEntity)Implementation).GroupItemIds); }
        }
    }

    partial class Injector
    {
        public IDomainObjectCollection<Fluid> Fluids
        {
            get { return new FacadeCollection<Fluid>(FacadeAccessor.Host, ((IImplInjector)Implementation).Fluids); }
        }
    }

    partial class Model
    {
        public IDomainObjectCollection<FluidBinaryCoefficient> CompositionalBIPs
        {
            get { return new FacadeCollection<FluidBinaryCoefficient>(FacadeAccessor.Host, ((IImplModel)Implementation).CompositionalBIPs); }
        }

        public IDomainObjectCollection<FluidComponent> FluidComponentLibrary
        {
            get { return new FacadeCollection<FluidComponent>(FacadeAccessor.Host, ((IImplModel)Implementation).FluidComponentLibrary); }
        }

        public IDomainObjectCollection<Fluid> Fluids
        {
            get { return new FacadeCollection<Fluid>(FacadeAccessor.Host, ((IImplModel)Implementation).Fluids); }
        }

        public IDomainObjectCollection<GISBookmark> GISBookmarks
        {
            get { return new FacadeCollection<GISBookmark>(FacadeAccessor.Host, ((IImplModel)Implementation).GISBookmarks); }
        }

        public IDomainObjectCollection<GISLayerProperty> GISLayerProperties
        {
            get { return new FacadeCollection<GISLayerProperty>(FacadeAccessor.Host, ((IImplModel)Implementation).GISLayerProperties); }
        }

        public IDomainObjectCollection<ModelProperty> ModelProperties
        {
            get { return new FacadeCollection<ModelProperty>(FacadeAccessor.Host, ((IImplModel)Implementation).ModelProperties); }
        }

        public IDomainObjectCollection<Network> Networks
        {
            get { return new FacadeCollection<Network>(FacadeAccessor.Host, ((IImplModel)Implementation).Networks); }
        }

        public IDomainObjectCollection<Operation> Operations
        {
            get { return new FacadeCollection<Operation>(FacadeAccessor.Host, ((IImplModel)Implementation).Operations); }
        }

        public IDomainObjectCollection<SeawaterGeothermalSurvey> SeawaterGeothermalTable
        {
            get { return new FacadeCollection<SeawaterGeothermalSurvey>(FacadeAccessor.Host, ((IImplModel)Implementation).SeawaterGeothermalTable); }
        }

        public IDomainObjectCollection<WellHead> TemplateWells
        {
            get { return new FacadeCollection<WellHead>(FacadeAccessor.Host, ((IImplModel)Implementation).TemplateWells); }
        }
    }

    partial class ModelCalibrationOperation
    {
        public IDomainObjectCollection<BoundaryPair> BoundaryConditions
        {
            get { return new FacadeCollection<BoundaryPair>(FacadeAccessor.Host, ((IImplModelCalibrationOperation)Implementation).BoundaryConditions); }
        }

        public IDomainObjectCollection<RateConstraintItem> RateConstraints
        {
            get { return new FacadeCollection<RateConstraintItem>(FacadeAccessor.Host, ((IImplModelCalibrationOperation)Implementation).RateConstraints); }
        }

        public IDomainObjectCollection<SensitivityVariable> SensitivityList
        {
            get { return new FacadeCollection<SensitivityVariable>(FacadeAccessor.Host, ((IImplModelCalibrationOperation)Implementation).SensitivityList); }
        }

        public IDomainObjectCollection<MeasuredDataPoint> FlowlineMeasuredData
        {
            get { return new FacadeCollection<MeasuredDataPoint>(FacadeAccessor.Host, ((IImplModelCalibrationOperation)Implementation).FlowlineMeasuredData); }
        }

        public IDomainObjectCollection<MultiPhaseFlowCorrelation> HorizontalFlowCorrelations
        {
            get { return new FacadeCollection<MultiPhaseFlowCorrelation>(FacadeAccessor.Host, ((IImplModelCalibrationOperation)Implementation).HorizontalFlowCorrelations); }
        }

        public IDomainObjectCollection<MultiPhaseFlowCorrelation> VerticalFlowCorrelations
        {
            get { return new FacadeCollection<MultiPhaseFlowCorrelation>(FacadeAccessor.Host, ((IImplModelCalibrationOperation)Implementation).VerticalFlowCorrelations); }
        }

        public IDomainObjectCollection<MeasuredDataPoint> WellLevelMeasuredData
        {
            get { return new FacadeCollection<MeasuredDataPoint>(FacadeAccessor.Host, ((IImplModelCalibrationOperation)Implementation).WellLevelMeasuredData); }
        }
    }

    partial class MultiphaseBooster
    {
        public IDomainObjectCollection<BoosterParameterBag> DefinedParameterBags
        {
            get { return new FacadeCollection<BoosterParameterBag>(FacadeAccessor.Host, ((IImplMultiphaseBooster)Implementation).DefinedParameterBags); }
        }
    }

    partial class MultiPointIPRModel
    {
        public IDomainObjectCollection<IPRModelDataPoint> InflowData
        {
            get { return new FacadeCollection<IPRModelDataPoint>(FacadeAccessor.Host, ((IImplMultiPointIPRModel)Implementation).InflowData); }
        }
    }

    partial class Network
    {
        public IDomainObjectCollection<Connection> Connections
        {
            get { return new FacadeCollection<Connection>(FacadeAccessor.Host, ((IImplNetwork)Implementation).Connections); }
        }

        public IDomainObjectCollection<Equipment> Equipment
        {
            get { return new FacadeCollection<Equipment>(FacadeAccessor.Host, ((IImplNetwork)Implementation).Equipment); }
        }

        public IDomainObjectCollection<FlowCorrelation> FlowCorrelations
        {
            get { return new FacadeCollection<FlowCorrelation>(FacadeAccessor.Host, ((IImplNetwork)Implementation).FlowCorrelations); }
        }

        public IDomainObjectCollection<NetworkView> NetworkViews
        {
            get { return new FacadeCollection<NetworkView>(FacadeAccessor.Host, ((IImplNetwork)Implementation).NetworkViews); }
        }

        public IDomainObjectCollection<Pipe> Pipes
        {
            get { return new FacadeCollection<Pipe>(FacadeAccessor.Host, ((IImplNetwork)Implementation).Pipes); }
        }

        public IDomainObjectCollection<Zone> Zones
        {
            get { return new FacadeCollection<Zone>(FacadeAccessor.Host, ((IImplNetwork)Implementation).Zones); }
        }
    }

    partial class NetworkView
    {
        public IDomainObjectCollection<FolderView> Folders
        {
            get { return new FacadeCollection<FolderView>(FacadeAccessor.Host, ((IImplNetworkView)Implementation).Folders); }
        }

        public IDomainObjectCollection<ItemView> Items
        {
            get { return new FacadeCollection<ItemView>(FacadeAccessor.Host, ((IImplNetworkView)Implementation).Items); }
        }
    }

    partial class Operation
    {
        public IDomainObjectCollection<BoundaryPair> BoundaryConditions
        {
            get { return new FacadeCollection<BoundaryPair>(FacadeAccessor.Host, ((IImplOperation)Implementation).BoundaryConditions); }
        }

        public IDomainObjectCollection<RateConstraintItem> RateConstraints
        {
            get { return new FacadeCollection<RateConstraintItem>(FacadeAccessor.Host, ((IImplOperation)Implementation).RateConstraints); }
        }

        public IDomainObjectCollection<SensitivityVariable> SensitivityList
        {
            get { return new FacadeCollection<SensitivityVariable>(FacadeAccessor.Host, ((IImplOperation)Implementation).SensitivityList); }
        }
    }

    partial class OptionCollection
    {
        public IDomainObjectCollection<Option> Options
        {
            get { return new FacadeCollection<Option>(FacadeAccessor.Host, ((IImplOptionCollection)Implementation).Options); }
        }
    }

    partial class PCPCatalogData
    {
        public IDomainObjectCollection<CurveData> PerformanceCurve
        {
            get { return new FacadeCollection<CurveData>(FacadeAccessor.Host, ((IImplPCPCatalogData)Implementation).PerformanceCurve); }
        }
    }

    partial class PerforationAnalysisOperation
    {
        public IDomainObjectCollection<BoundaryPair> BoundaryConditions
        {
            get { return new FacadeCollection<BoundaryPair>(FacadeAccessor.Host, ((IImplPerforationAnalysisOperation)Implementation).BoundaryConditions); }
        }

        public IDomainObjectCollection<RateConstraintItem> RateConstraints
        {
            get { return new FacadeCollection<RateConstraintItem>(FacadeAccessor.Host, ((IImplPerforationAnalysisOperation)Implementation).RateConstraints); }
        }

        public IDomainObjectCollection<SensitivityVariable> SensitivityList
        {
            get { return new FacadeCollection<SensitivityVariable>(FacadeAccessor.Host, ((IImplPerforationAnalysisOperation)Implementation).SensitivityList); }
        }

        public IDomainObjectCollection<PerforationGun> Guns
        {
            get { return new FacadeCollection<PerforationGun>(FacadeAccessor.Host, ((IImplPerforationAnalysisOperation)Implementation).Guns); }
        }

        public IDomainObjectCollection<PositionedTubingSection> PositionedTubingSections
        {
            get { return new FacadeCollection<PositionedTubingSection>(FacadeAccessor.Host, ((IImplPerforationAnalysisOperation)Implementation).PositionedTubingSections); }
        }
    }

    partial class PQCurve
    {
        public IDomainObjectCollection<PQData> PQList
        {
            get { return new FacadeCollection<PQData>(FacadeAccessor.Host, ((IImplPQCurve)Implementation).PQList); }
        }
    }

    partial class ReciprocatingCompressorCatalogData
    {
        public IDomainObjectCollection<ReciprocatingCompressorCurveData> PerformanceCurves
        {
            get { return new FacadeCollection<ReciprocatingCompressorCurveData>(FacadeAccessor.Host, ((IImplReciprocatingCompressorCatalogData)Implementation).PerformanceCurves); }
        }
    }

    partial class ReciprocatingCompressorCurveData
    {
        public IDomainObjectCollection<ReciprocatingCompressorCurveDataItem> PerformanceCurve
        {
            get { return new FacadeCollection<ReciprocatingCompressorCurveDataItem>(FacadeAccessor.Host, ((IImplReciprocatingCompressorCurveData)Implementation).PerformanceCurve); }
        }
    }

    partial class Result
    {
        public IDomainObjectCollection<InvolvedEntity> InvolvedEntities
        {
            get { return new FacadeCollection<InvolvedEntity>(FacadeAccessor.Host, ((IImplResult)Implementation).InvolvedEntities); }
        }

        public IDomainObjectCollection<DataItem> ResultItems
        {
            get { return new FacadeCollection<DataItem>(FacadeAccessor.Host, ((IImplResult)Implementation).ResultItems); }
        }
    }

    partial class SensitivityVariable
    {
        public IDomainObjectCollection<DoubleValue> ValuesList
        {
            get { return new FacadeCollection<DoubleValue>(FacadeAccessor.Host, ((IImplSensitivityVariable)Implementation).ValuesList); }
        }
    }

    partial class SinglePointCalibration
    {
        public IDomainObjectCollection<CalibrationTestData> TestDataPoints
        {
            get { return new FacadeCollection<CalibrationTestData>(FacadeAccessor.Host, ((IImplSinglePointCalibration)Implementation).TestDataPoints); }
        }
    }

    partial class Source
    {
        public IDomainObjectCollection<Fluid> Fluids
        {
            get { return new FacadeCollection<Fluid>(FacadeAccessor.Host, ((IImplSource)Implementation).Fluids); }
        }
    }

    partial class TabularDataItem
    {
        public IDomainObjectCollection<ArrayDimension> ValueArrays
        {
            get { return new FacadeCollection<ArrayDimension>(FacadeAccessor.Host, ((IImplTabularDataItem)Implementation).ValueArrays); }
        }
    }

    partial class TaskExecution
    {
        public IDomainObjectCollection<InvolvedEntity> InvolvedEntities
        {
            get { return new FacadeCollection<InvolvedEntity>(FacadeAccessor.Host, ((IImplTaskExecution)Implementation).InvolvedEntities); }
        }

        public IDomainObjectCollection<Result> Results
        {
            get { return new FacadeCollection<Result>(FacadeAccessor.Host, ((IImplTaskExecution)Implementation).Results); }
        }
    }

    partial class TubingSection
    {
        public IDomainObjectCollection<PositionedTubingSection> PositionedTubingSections
        {
            get { return new FacadeCollection<PositionedTubingSection>(FacadeAccessor.Host, ((IImplTubingSection)Implementation).PositionedTubingSections); }
        }
    }

    partial class UnitSet
    {
        public IDomainObjectCollection<UnitSetElement> Mappings
        {
            get { return new FacadeCollection<UnitSetElement>(FacadeAccessor.Host, ((IImplUnitSet)Implementation).Mappings); }
        }
    }

    partial class UserEquipment
    {
        public IDomainObjectCollection<Fluid> Fluids
        {
            get { return new FacadeCollection<Fluid>(FacadeAccessor.Host, ((IImplUserEquipment)Implementation).Fluids); }
        }
    }

    partial class ValveCatalogData
    {
        public IDomainObjectCollection<ValveCoefficient> Coefficients
        {
            get { return new FacadeCollection<ValveCoefficient>(FacadeAccessor.Host, ((IImplValveCatalogData)Implementation).Coefficients); }
        }
    }

    partial class WaterTempVelocitySurvey
    {
        public IDomainObjectCollection<WaterTempVelocitySurveyPoint> SurveyData
        {
            get { return new FacadeCollection<WaterTempVelocitySurveyPoint>(FacadeAccessor.Host, ((IImplWaterTempVelocitySurvey)Implementation).SurveyData); }
        }
    }

    partial class WellCalibrationOperation
    {
        public IDomainObjectCollection<BoundaryPair> BoundaryConditions
        {
            get { return new FacadeCollection<BoundaryPair>(FacadeAccessor.Host, ((IImplWellCalibrationOperation)Implementation).BoundaryConditions); }
        }

        public IDomainObjectCollection<RateConstraintItem> RateConstraints
        {
            get { return new FacadeCollection<RateConstraintItem>(FacadeAccessor.Host, ((IImplWellCalibrationOperation)Implementation).RateConstraints); }
        }

        public IDomainObjectCollection<SensitivityVariable> SensitivityList
        {
            get { return new FacadeCollection<SensitivityVariable>(FacadeAccessor.Host, ((IImplWellCalibrationOperation)Implementation).SensitivityList); }
        }

        public IDomainObjectCollection<WellCalibrationParameter> CalibrationParameters
        {
            get { return new FacadeCollection<WellCalibrationParameter>(FacadeAccessor.Host, ((IImplWellCalibrationOperation)Implementation).CalibrationParameters); }
        }

        public IDomainObjectCollection<WellCalibrationTestData> TestData
        {
            get { return new FacadeCollection<WellCalibrationTestData>(FacadeAccessor.Host, ((IImplWellCalibrationOperation)Implementation).TestData); }
        }
    }

    partial class WellHead
    {
        public IDomainObjectCollection<Borehole> Boreholes
        {
            get { return new FacadeCollection<Borehole>(FacadeAccessor.Host, ((IImplWellHead)Implementation).Boreholes); }
        }

        public IDomainObjectCollection<Fluid> Fluids
        {
            get { return new FacadeCollection<Fluid>(FacadeAccessor.Host, ((IImplWellHead)Implementation).Fluids); }
        }
    }

    partial class WellOptimizerOperation
    {
        public IDomainObjectCollection<BoundaryPair> BoundaryConditions
        {
            get { return new FacadeCollection<BoundaryPair>(FacadeAccessor.Host, ((IImplWellOptimizerOperation)Implementation).BoundaryConditions); }
        }

        public IDomainObjectCollection<RateConstraintItem> RateConstraints
        {
            get { return new FacadeCollection<RateConstraintItem>(FacadeAccessor.Host, ((IImplWellOptimizerOperation)Implementation).RateConstraints); }
        }

        public IDomainObjectCollection<SensitivityVariable> SensitivityList
        {
            get { return new FacadeCollection<SensitivityVariable>(FacadeAccessor.Host, ((IImplWellOptimizerOperation)Implementation).SensitivityList); }
        }

        public IDomainObjectCollection<GroupEntity> GroupEntities
        {
            get { return new FacadeCollection<GroupEntity>(FacadeAccessor.Host, ((IImplWellOptimizerOperation)Implementation).GroupEntities); }
        }

        public IDomainObjectCollection<LocalConstraintItem> LocalConstraints
        {
            get { return new FacadeCollection<LocalConstraintItem>(FacadeAccessor.Host, ((IImplWellOptimizerOperation)Implementation).LocalConstraints); }
        }
    }

    partial class WellString
    {
        public IDomainObjectCollection<Equipment> DownholeEquipment
        {
            get { return new FacadeCollection<Equipment>(FacadeAccessor.Host, ((IImplWellString)Implementation).DownholeEquipment); }
        }

        public IDomainObjectCollection<MeasurementPoint> Measurements
        {
            get { return new FacadeCollection<MeasurementPoint>(FacadeAccessor.Host, ((IImplWellString)Implementation).Measurements); }
        }

        public IDomainObjectCollection<TubingSection> Sections
        {
            get { return new FacadeCollection<TubingSection>(FacadeAccessor.Host, ((IImplWellString)Implementation).Sections); }
        }
    }

    partial class WellTrajectory
    {
        public IDomainObjectCollection<TrajectoryMeasurement> Measurements
        {
            get { return new FacadeCollection<TrajectoryMeasurement>(FacadeAccessor.Host, ((IImplWellTrajectory)Implementation).Measurements); }
        }
    }

    partial class WorkspaceDataRoot
    {
        public IDomainObjectCollection<Study> Studies
        {
            get { return new FacadeCollection<Study>(FacadeAccessor.Host, ((IImplWorkspaceDataRoot)Implementation).Studies); }
        }
    }

    partial class Zone
    {
        public IDomainObjectCollection<Fluid> Fluids
        {
            get { return new FacadeCollection<Fluid>(FacadeAccessor.Host, ((IImplZone)Implementation).Fluids); }
        }
    }
}
