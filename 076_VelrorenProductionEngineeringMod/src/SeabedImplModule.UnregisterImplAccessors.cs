/*
 * Removes, for one data source, the implementation accessors registered for this module's domain
 * interfaces, one interface type at a time. It resolves the domain object host through the
 * NuSystem service lookup, then runs 218 guarded blocks. Each block asks host.Admin whether an
 * accessor exists for the pair of dataSource and one IImpl interface type, and unregisters it only
 * when the answer is yes. The blocks run strictly in the written order and share no state beyond
 * host and dataSource, so each one only decides about its own type. An exception from any call
 * ends the method, and later blocks do not run.
 */
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class SeabedImplModule : AbstractDomainModelImplementation
	{
		#region Methods

		/// <summary>
		/// Overrides the base-class hook with a fixed, hand-written list of types rather than a
		/// computed one. The single dataSource argument is passed unchanged to every
		/// HasImplAccessor and UnregisterImplAccessor call: up to 436 calls, made of 218 checks and
		/// at most 218 removals. Accessors held for any other data source never reach these calls.
		/// The method returns nothing, so a caller cannot learn from it how many accessors were
		/// present or which ones were removed.
		/// </summary>
		public override void UnregisterImplAccessors(OdtDataSource dataSource)
		{
			// The non-generic GetService overload returns object, so the explicit cast decides
			// what happens next. A resolved service that does not implement IDomainObjectHost
			// makes the cast throw InvalidCastException. A null result passes the cast, and the
			// first host.Admin read below then throws NullReferenceException. In both cases this
			// happens before any accessor is touched, so a failed lookup leaves all registrations
			// as they were.
			var host = (IDomainObjectHost) NuSystem.GetService(typeof (IDomainObjectHost));
			var associationservice = NuSystem.GetService<IDomainObjectAssociationService<AbstractDOGObject>>();
			// The guard means UnregisterImplAccessor is only called for a type that the Admin
			// reports as present for this data source, and absent types are skipped silently. For
			// example, if only IImplStudy and IImplZone had accessors for dataSource, the method
			// would make 218 HasImplAccessor calls but only 2 UnregisterImplAccessor calls, one
			// inside each of those two blocks.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplArrayDimension)))
			{
				// host.Admin is read again here rather than kept in a local, so every block reads
				// the property twice, once for the check and once for the removal. Any change in
				// what Admin returns between calls is therefore seen by the next read.
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplArrayDimension));
			}
			// The first thirteen blocks, from IImplArrayDimension through IImplWorkspaceDataRoot,
			// cover the data-item, catalog, study, result and task types. They come before every
			// equipment and model type in the sequence, so when all calls succeed those accessors
			// are the first ones removed.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCatalogVersion)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCatalogVersion));
			}
			// typeof is resolved at compile time, so renaming or deleting one of these interfaces
			// breaks this file's build until the matching block is changed too. Nothing here looks
			// types up by name at run time, and a block cannot quietly refer to a type that no
			// longer exists.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplDataItem)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplDataItem));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGlobalCatalog)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGlobalCatalog));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplInvolvedEntity)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplInvolvedEntity));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplResult)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplResult));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplStudy)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplStudy));
			}
			// IImplTabularDataItem, IImplUnstructureDataItem, IImplBinaryDataItem and
			// IImplScalarDataItem each get their own block apart from IImplDataItem. The Admin is
			// asked about each Type separately, and nothing in this method counts on one removal
			// taking the others with it.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplTabularDataItem)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplTabularDataItem));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplTaskExecution)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplTaskExecution));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplUnstructureDataItem)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplUnstructureDataItem));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBinaryDataItem)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBinaryDataItem));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplScalarDataItem)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplScalarDataItem));
			}
			// IImplWorkspaceDataRoot closes the leading group of thirteen. Its block is like the
			// others: it is removed only if reported present, and it has no influence on the
			// blocks around it.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplWorkspaceDataRoot)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplWorkspaceDataRoot));
			}
			// From here up to IImplZoneLink the blocks follow the interface names mostly in
			// alphabetical order. IImplRateConstraintItem, placed between IImplBoundaryPair and
			// IImplCalculationVariable, is one exception. A block's position only fixes when its
			// calls run relative to the others.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBackPressureCompletionModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBackPressureCompletionModel));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBaseCatalogPumpData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBaseCatalogPumpData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBaseVariable)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBaseVariable));
			}
			// The three black-oil blocks, for calibration, fluid and thermal data, sit next to
			// each other. Each is checked and removed on its own, so any one of them may be
			// present for this data source while the others are not.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBlackOilCalibration)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBlackOilCalibration));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBlackOilFluid)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBlackOilFluid));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBlackOilThermalData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBlackOilThermalData));
			}
			// IImplBoolOption is the first of eight option-related blocks spread across the list
			// by name. The others are IImplDefaultOption, IImplDoubleOption,
			// IImplDoubleOptionBase, IImplIntegerOption, IImplOptionCollection, IImplOption and
			// IImplStringOption. Each has its own guard.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBoolOption)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBoolOption));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBorehole)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBorehole));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBoundaryNode)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBoundaryNode));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBoundaryPair)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBoundaryPair));
			}
			// IImplRateConstraintItem sits out of name order here. Moving it would change only
			// when its removal call runs, not whether it runs.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplRateConstraintItem)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplRateConstraintItem));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCalculationVariable)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCalculationVariable));
			}
			// The calibration collection and calibration point blocks are adjacent. Like every
			// block they are independent, so the point accessor is removed even when no collection
			// accessor was registered.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCalibrationCollection)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCalibrationCollection));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCalibrationPoint)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCalibrationPoint));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplChoke)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplChoke));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCoatingHeatTransfer)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCoatingHeatTransfer));
			}
			// IImplCompletionModel is one of seven completion-model blocks. The others are
			// IImplBackPressureCompletionModel, IImplDarcyCompletionModel,
			// IImplDistributedCompletionModel, IImplForchheimerCompletionModel,
			// IImplHydraulicFractureCompletionModel and IImplJonesCompletionModel. Each one,
			// including this one, is asked about separately.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCompletionModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCompletionModel));
			}
			// IImplCompletionTestPoint and IImplCompletionConingPoint are grouped with the
			// completion model here, but have no guard in common with it.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCompletionTestPoint)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCompletionTestPoint));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCompletionConingPoint)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCompletionConingPoint));
			}
			// Six fluid-composition blocks stay together here rather than in strict name order.
			// They run from IImplCompositionalFluid through
			// IImplCompositionalFluidTuningOperation, with the fraction, binary coefficient,
			// component and flash blocks between them.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCompositionalFluid)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCompositionalFluid));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplFluidComponentFraction)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplFluidComponentFraction));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplFluidBinaryCoefficient)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplFluidBinaryCoefficient));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplFluidComponent)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplFluidComponent));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplFluidFlashOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplFluidFlashOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCompositionalFluidTuningOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCompositionalFluidTuningOperation));
			}
			// The first three compressor blocks are the compressor, its catalog data and its curve
			// data. The three reciprocating compressor blocks come much later in the list and are
			// checked separately.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCompressor)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCompressor));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCompressorCatalogData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCompressorCatalogData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCompressorCurveData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCompressorCurveData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplConnection)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplConnection));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCurveData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCurveData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplDarcyCompletionModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplDarcyCompletionModel));
			}
			// IImplRelativePermeabilityPoint sits among the D names rather than under R. This does
			// not affect the outcome; it only sets when its calls run.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplRelativePermeabilityPoint)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplRelativePermeabilityPoint));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplDefaultOption)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplDefaultOption));
			}
			// Five survey blocks follow: deviation, basic deviation, geographic, simple geographic
			// and detailed geographic. Each Type is tested against this data source on its own.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplDeviationSurvey)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplDeviationSurvey));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBasicDeviationSurvey)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBasicDeviationSurvey));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGeographicSurvey)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGeographicSurvey));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSimpleGeographicSurvey)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSimpleGeographicSurvey));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplDetailedGeographicSurvey)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplDetailedGeographicSurvey));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplDistributedCompletionModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplDistributedCompletionModel));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplDoubleOption)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplDoubleOption));
			}
			// IImplDoubleOptionBase gets its own block right after IImplDoubleOption. The code
			// removes the base-named interface's accessor independently instead of relying on the
			// removal above.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplDoubleOptionBase)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplDoubleOptionBase));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplDoubleValue)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplDoubleValue));
			}
			// IImplDownholeLocation is one of four location blocks spread by name. The others are
			// IImplEquipmentLocation, IImplSurfaceLocation and IImplAnnotationLocation, the last
			// one near the end of the list.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplDownholeLocation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplDownholeLocation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplEmulsionCollection)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplEmulsionCollection));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplEmulsionPoint)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplEmulsionPoint));
			}
			// IImplESPDesignOperation comes before IImplEquipment in name order and is separate
			// from the six ESP-related blocks below, which run from IImplESP through
			// IImplCableCatalogData.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplESPDesignOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplESPDesignOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplEquipment)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplEquipment));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplEquipmentLocation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplEquipmentLocation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplEngineKeywords)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplEngineKeywords));
			}
			// This starts the six ESP-related blocks: the pump itself, its catalog data and
			// coefficient, the motor catalog data and coefficient, and the cable catalog data.
			// Each has its own check.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplESP)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplESP));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplESPCatalogData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplESPCatalogData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplESPCoefficient)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplESPCoefficient));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplESPMotorCatalogData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplESPMotorCatalogData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplESPMotorCoefficient)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplESPMotorCoefficient));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCableCatalogData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCableCatalogData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplExpander)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplExpander));
			}
			// Six calibration-operation blocks run here, from IImplModelCalibrationOperation
			// through IImplWellCalibrationParameterFactor. IImplSinglePointCalibration and its two
			// data blocks appear much later in the list.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplModelCalibrationOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplModelCalibrationOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplWellCalibrationOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplWellCalibrationOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplWellCalibrationParameter)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplWellCalibrationParameter));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplWellCalibrationTestData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplWellCalibrationTestData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplWellCalibrationScalarItem)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplWellCalibrationScalarItem));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplWellCalibrationParameterFactor)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplWellCalibrationParameterFactor));
			}
			// The comparison operation, matching operation and measured data point blocks are
			// adjacent. Like every block they are independent of their neighbours.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplDataComparisonOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplDataComparisonOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplDataMatchingOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplDataMatchingOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplMeasuredDataPoint)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplMeasuredDataPoint));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplFetkovitchEquationModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplFetkovitchEquationModel));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplFileBasedFluid)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplFileBasedFluid));
			}
			// The flow control valve block is followed by the valve catalog data and valve
			// coefficient blocks. IImplCheckValve is checked elsewhere, after the name-ordered run
			// ends.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplFlowControlValve)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplFlowControlValve));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplValveCatalogData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplValveCatalogData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplValveCoefficient)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplValveCoefficient));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplFlowCorrelation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplFlowCorrelation));
			}
			// IImplFlowline is the 85th of the 218 blocks. If UnregisterImplAccessor threw here,
			// the 84 earlier types would already be removed and the 133 later ones would keep
			// their accessors, because nothing in this method catches the exception or puts back
			// what was removed.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplFlowline)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplFlowline));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplFluid)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplFluid));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplFluidLink)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplFluidLink));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplFolderView)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplFolderView));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplForchheimerCompletionModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplForchheimerCompletionModel));
			}
			// The gas lift injection block and IImplVpcGasLiftValve are adjacent. The gas lift
			// operation blocks further down are separate.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGasLiftInjection)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGasLiftInjection));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplVpcGasLiftValve)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplVpcGasLiftValve));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGauge)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGauge));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGenericEquipment)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGenericEquipment));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGenericPump)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGenericPump));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGenericPumpCatalogData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGenericPumpCatalogData));
			}
			// Four geothermal survey blocks follow: the general one, then borehole, flowline and
			// seawater. Each is removed only when reported present.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGeothermalSurvey)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGeothermalSurvey));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBoreholeGeothermalSurvey)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBoreholeGeothermalSurvey));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplFlowlineGeothermalSurvey)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplFlowlineGeothermalSurvey));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSeawaterGeothermalSurvey)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSeawaterGeothermalSurvey));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGravelPack)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGravelPack));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplHeatExchanger)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplHeatExchanger));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplHeatTransferOptions)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplHeatTransferOptions));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplHydraulicFractureCompletionModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplHydraulicFractureCompletionModel));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplInjector)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplInjector));
			}
			// IImplIPRModelDataPoint has its own guard. The model blocks whose names end in Model
			// are asked about separately.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplIPRModelDataPoint)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplIPRModelDataPoint));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplIntegerOption)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplIntegerOption));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplItemView)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplItemView));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplJonesCompletionModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplJonesCompletionModel));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplJunction)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplJunction));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplMeasurementPoint)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplMeasurementPoint));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplMFLFluid)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplMFLFluid));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplModel));
			}
			// The two corrosion model blocks, IImplMAOPModel and IImplRiskIndexLimits are grouped
			// after IImplModel. Each is still tested alone against dataSource.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplTpaCorrosionModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplTpaCorrosionModel));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplDeWaardCorrosionModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplDeWaardCorrosionModel));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplMAOPModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplMAOPModel));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplRiskIndexLimits)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplRiskIndexLimits));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplModelItem)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplModelItem));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplModelProperty)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplModelProperty));
			}
			// Five booster-related blocks run here, from IImplMultiphaseBooster through
			// IImplMelteToWetGasCompressorParameterBag. They include three parameter-bag types
			// besides IImplBoosterParameterBag itself.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplMultiphaseBooster)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplMultiphaseBooster));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplBoosterParameterBag)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplBoosterParameterBag));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGenericBoosterParameterBag)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGenericBoosterParameterBag));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplMelteToBoosterParameterBag)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplMelteToBoosterParameterBag));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplMelteToWetGasCompressorParameterBag)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplMelteToWetGasCompressorParameterBag));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplMultiPhaseFlowCorrelation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplMultiPhaseFlowCorrelation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplMultiplierAdder)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplMultiplierAdder));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplMultiPointIPRModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplMultiPointIPRModel));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplNamedItem)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplNamedItem));
			}
			// The network blocks, for the network, its diagram layer property, its simulation
			// operation and its view, are adjacent and independent.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplNetwork)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplNetwork));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplNetworkDiagramLayerProperty)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplNetworkDiagramLayerProperty));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplNetworkSimOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplNetworkSimOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplNetworkView)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplNetworkView));
			}
			// The nodal analysis limits, operation and measurement point blocks follow one
			// another. Nothing links their outcomes.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplNodalAnalysisLimits)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplNodalAnalysisLimits));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplNodalAnalysisOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplNodalAnalysisOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplNodalMeasurementPoint)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplNodalMeasurementPoint));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplOptionCollection)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplOptionCollection));
			}
			// IImplOption comes after IImplOptionCollection here, not before it, so the
			// collection's accessor is removed first when both are present.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplOption)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplOption));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPacker)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPacker));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPCP)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPCP));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPCPCatalogData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPCPCatalogData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPerforation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPerforation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPerforationAnalysisOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPerforationAnalysisOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPositionedTubingSection)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPositionedTubingSection));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPerforationGun)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPerforationGun));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPIModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPIModel));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPipe)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPipe));
			}
			// IImplPipeBase is checked in its own block after IImplPipe. If the pipe accessor is
			// registered but the base one is not, only the first block removes anything.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPipeBase)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPipeBase));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPipeHeatTransfer)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPipeHeatTransfer));
			}
			// The PQ curve and PQ data blocks are adjacent. Each is removed only if reported
			// present.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPQCurve)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPQCurve));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPQData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPQData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPressureTempProfileOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPressureTempProfileOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPump)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPump));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPVTFluid)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPVTFluid));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplRange)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplRange));
			}
			// The three reciprocating compressor blocks, for catalog data, curve data and curve
			// data item, are separate from the compressor blocks much earlier in the list.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplReciprocatingCompressorCatalogData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplReciprocatingCompressorCatalogData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplReciprocatingCompressorCurveData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplReciprocatingCompressorCurveData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplReciprocatingCompressorCurveDataItem)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplReciprocatingCompressorCurveDataItem));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplRodPump)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplRodPump));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSensitivityVariable)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSensitivityVariable));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSingleBranchOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSingleBranchOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSinglePhaseFlowCorrelation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSinglePhaseFlowCorrelation));
			}
			// IImplSinglephaseSeparator is one of three separator blocks. IImplThreePhaseSeparator
			// and IImplTwoPhaseSeparator follow later in name order.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSinglephaseSeparator)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSinglephaseSeparator));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSinglePointCalibration)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSinglePointCalibration));
			}
			// IImplCalibrationTestData and IImplCalibrationFactorData follow
			// IImplSinglePointCalibration, out of name order. They are still checked
			// independently.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCalibrationTestData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCalibrationTestData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCalibrationFactorData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCalibrationFactorData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSink)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSink));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSlidingSleeve)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSlidingSleeve));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSource)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSource));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSpecialSensObject)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSpecialSensObject));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSSSV)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSSSV));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSteamFluid)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSteamFluid));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplStringOption)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplStringOption));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSurfaceLocation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSurfaceLocation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSystemAnalysisOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSystemAnalysisOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplThreePhaseSeparator)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplThreePhaseSeparator));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplTrajectoryMeasurement)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplTrajectoryMeasurement));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplTubingPlug)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplTubingPlug));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplTubingSection)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplTubingSection));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplTwoPhaseSeparator)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplTwoPhaseSeparator));
			}
			// The unit set and unit set element blocks are adjacent. Removing one accessor leaves
			// the other's check unaffected within this method.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplUnitSet)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplUnitSet));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplUnitSetElement)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplUnitSetElement));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplUserEquipment)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplUserEquipment));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplUserProfile)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplUserProfile));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplVFPTablesOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplVFPTablesOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplViscosityPoint)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplViscosityPoint));
			}
			// IImplVogelModel and IImplTrilinearTransientModel sit together. The model blocks with
			// similar names, such as IImplFetkovitchEquationModel, IImplPIModel and
			// IImplMultiPointIPRModel, appear at their own points in the list.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplVogelModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplVogelModel));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplTrilinearTransientModel)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplTrilinearTransientModel));
			}
			// The water temperature velocity survey and its point type are two blocks, checked one
			// after the other.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplWaterTempVelocitySurvey)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplWaterTempVelocitySurvey));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplWaterTempVelocitySurveyPoint)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplWaterTempVelocitySurveyPoint));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplWellHead)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplWellHead));
			}
			// Four GL operation blocks run here: diagnostics, dip, response and design. They are
			// out of name order and grouped before IImplWellString.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGLDiagnosticsOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGLDiagnosticsOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGLDipOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGLDipOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGLResponseOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGLResponseOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGLDesignOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGLDesignOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplWellString)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplWellString));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplWellTrajectory)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplWellTrajectory));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplZone)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplZone));
			}
			// IImplZoneLink ends the mostly name-ordered run. IImplCheckValve and every block
			// after it follow no name order.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplZoneLink)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplZoneLink));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplCheckValve)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplCheckValve));
			}
			// Seven GIS blocks follow: the layer property and its three variants, the settings,
			// the elevation settings and the bookmark. IImplGISItemView is checked further down on
			// its own.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGISLayerProperty)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGISLayerProperty));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGISShapeFileLayerProperty)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGISShapeFileLayerProperty));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGISWMSLayerProperty)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGISWMSLayerProperty));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGISArcGISLayerProperty)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGISArcGISLayerProperty));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGISSettings)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGISSettings));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGISElevationSettings)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGISElevationSettings));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGISBookmark)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGISBookmark));
			}
			// The comment and spot report blocks are adjacent, and like all blocks here they have
			// no guard in common.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplComment)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplComment));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSpotReport)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSpotReport));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplWellCurvesOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplWellCurvesOperation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplWellOptimizerOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplWellOptimizerOperation));
			}
			// The group entity, group item id and local constraint item blocks sit together, each
			// with its own check.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGroupEntity)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGroupEntity));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGroupItemId)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGroupItemId));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplLocalConstraintItem)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplLocalConstraintItem));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplProductionLogData)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplProductionLogData));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplGISItemView)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplGISItemView));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplAnnotationLocation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplAnnotationLocation));
			}
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplPipesimVersion)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplPipesimVersion));
			}
			// This is the last of the 218 blocks. After it the method returns; there is no final
			// check of whether anything was left registered, and no further cleanup step.
			if (host.Admin.HasImplAccessor(dataSource, typeof (IImplSystemPerformanceOperation)))
			{
				host.Admin.UnregisterImplAccessor(dataSource, typeof (IImplSystemPerformanceOperation));
			}
		}

		#endregion
	}
}
