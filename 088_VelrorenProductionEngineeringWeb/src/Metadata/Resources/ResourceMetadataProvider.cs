/*
 * Gathers the schema metadata of every Web API resource type into one sequence, so a consumer can
 * walk all DomainObjectMetadata descriptions in a fixed order. Each entry is read from a static
 * property on a resource class. Many of those getters build their metadata on first access and
 * cache it in a static field, so enumerating this sequence is also what first builds many of them.
 * Consumers receive the entries in the order of the yield statements, and a resource type's
 * metadata becomes part of this sequence only by being listed here.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Links;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
	/// <summary>
	/// Holds no state of its own; every entry comes from the static metadata properties of the
	/// resource classes it names.
	/// </summary>
	public static class ResourceMetadataProvider
	{
		/// <summary>
		/// This is an iterator, so reading the property builds nothing. Each yield runs only when
		/// the caller advances to that item, and a consumer that stops early never touches the
		/// getters further down. Every new enumeration reads every listed property again; caching
		/// getters such as the one in ResultValueResource then return the instance built the first
		/// time.
		/// </summary>
		public static IEnumerable<DomainObjectMetadata> DomainObjects
		{
			get
			{
				// Each yield returns exactly one metadata object and nothing removes duplicates,
				// so listing the same resource twice would yield its metadata twice.
				yield return KeywordsResource.MetaData;
				yield return KeywordInfoResource.MetaData;
				yield return KeywordsContent.MetaData;
				yield return WellCurvePstContentResource.MetaData;
				yield return AccessSimulationResource.MetaData;
				yield return BranchEquipmentResource.MetaData;
				yield return BranchResource.MetaData;
				yield return SimulationResultsResource.MetaData;
				yield return SimulationResultsLinkResource.MetaData;
				yield return SimulateResponseResource.MetaData;
				yield return SaveResource.MetaData;
				yield return ShutdownResource.MetaData;
				yield return RootResource.MetaData;
				yield return UnitResource.MetaData;
				yield return UnitSystemResource.MetaData;
				yield return LookupTableEntryMetadata.MetaData;
				yield return UnitCollectionResource.MetaData;
				yield return VariableResource.MetaData;
				yield return VariablesResource.MetaData;
				yield return ModelSettingsResource.MetaData;
				yield return ElevationResource.MetaData;
				yield return ElevationRequestResource.MetaData;
				yield return ElevationValueResource.MetaData;
				yield return ElevationValueRequestResource.MetaData;
				yield return GFAResource.MetaData;
				yield return MeasurementResourceMetadata.MetaData;
				yield return FilterResource.MetaData;
				yield return FilterNodeResource.MetaData;
				yield return NodeResource.MetaData;
				yield return SearchResource.MetaData;
				yield return WellCalibrationResource.MetaData;
				yield return TemplateResource.MetaData;
				yield return TemplateCreatedNodeResource.MetaData;
				yield return NodeBaseClassResource.MetaData;
				// BaseLinkResource contributes through its MetaDataBase property; the link
				// resources after it contribute through their own MetaData.
				yield return BaseLinkResource.MetaDataBase;
				yield return OperationLinkResource.MetaData;
				yield return SimulateLinkResource.MetaData;
				yield return GFALinkResource.MetaData;
				yield return KeywordsLinkResource.MetaData;
				// The untyped ResultValue metadata comes first. Each typed variant below reads it
				// again as its Parent, which returns the cached instance once it has been built.
				yield return ResultValueResource.MetaData;
				// The typed result resources are listed through MetaData1, not MetaData. MetaData
				// named on a subclass resolves to the static property inherited from
				// ResultValueResource and would yield the base metadata again. MetaData1 builds
				// the subclass's own entry with its typed ResultValues array.
				yield return ResultValueDoubleResource.MetaData1;
				yield return ResultValueStringResource.MetaData1;
				yield return ResultValueBooleanResource.MetaData1;
				yield return ResultValueIntegerResource.MetaData1;
				yield return CaseResource.MetaData;
				yield return WellExportLinkResource.MetaData;
				yield return WellExportResource.MetaData;
				yield return WellExportRequestResource.MetaData;
				yield return WellImportLinkResource.MetaData;
				yield return WellImportResource.MetaData;
				yield return WellImportRequestResource.MetaData;
				yield return SaveRequestResource.MetaData;
				yield return SearchRequestResource.MetaData;
				yield return PatchRequestResource.MetaData;
				yield return EmptyRequestResource.MetaData;
				yield return SearchWhereConditionsResource.MetaData;
				yield return SearchRelatedNodesResource.MetaData;
				yield return SimulateRequestResource.MetaData;
				yield return TemplateRequestResource.MetaData;
				yield return OperationFactoryRequestResource.MetaData;
				yield return SimulationMessageResource.MetaData;
				yield return BoundaryPairFactoryResource.MetaData;
				yield return BoundaryPairFactoryLinkResource.MetaData;
				yield return SensitivityVariableEntryResource.MetaData;
				yield return SensitivityVariablesResource.MetaData;
				yield return SensitivityVariablesLinkResource.MetaData;
				yield return OperationFactoryResource.MetaData;
				yield return NodeConverterResource.MetaData;
				yield return ConvertToWellHeadLinkResource.MetaData;
				yield return ConvertToSourceLinkResource.MetaData;
				yield return ConvertToSinkLinkResource.MetaData;
				yield return WebApiSensitivityPairsResource.MetaData;
				yield return WebApiBoundaryPairsResource.MetaData;
				yield return WebApiSensitivityVariableResource.MetaData;
				yield return CalculatedVariableEntryResource.MetaData;
				yield return CalculatedVariablesResource.MetaData;
				yield return CalculatedVariablesLinkResource.MetaData;
				yield return LoadFromCatalogResource.MetaData;
				yield return LoadFromCatalogLinkResource.MetaData;
				yield return ResetBoundaryConditionsResource.MetaData;
				yield return ResetBoundaryConditionsLinkResource.MetaData;
				yield return WellCalibrationParametersResource.MetaData;
				yield return WellCalibrationParameterEntryResource.MetaData;
				yield return WellCalibrationTestDataWrapperResource.MetaData;
				yield return WellCalibrationResultsResource.MetaData;
				yield return WellCalibrationResultsLinkResource.MetaData;
				yield return WellCalibrationCaseResultResource.MetaData;
				yield return WellCalibrationMatchingQualityRowResource.MetaData;
				yield return WellCalibrationTuningParameterRowResource.MetaData;
				yield return OptimizerRequestMessageResource.MetaData;
				yield return OptimizerRequestMessageLinkResource.MetaData;
				yield return KeywordsRequestResource.MetaData;
				yield return DualStringResource.MetaData;
				yield return DualStringRequestResource.MetaData;
				yield return DualStringLinkResource.MetaData;
				yield return OperationApplyResultsResource.MetaData;
				yield return OperationApplyResultsLinkResource.MetaData;
				yield return ValidateResource.MetaData;
				yield return ValidateLinkResource.MetaData;
				yield return ValidateRequestResource.MetaData;
				yield return ValidationIssueResource.MetaData;
				yield return MultiWellExportResource.MetaData;
				yield return ExportedWellInfoResource.MetaData;
				yield return MultiWellImportResource.MetaData;
				yield return ProductionDataUpdateResource.MetaData;
				yield return ProductionDataUpdateMessageResource.MetaData;
				yield return ProductionDataUpdateLogResource.MetaData;
				yield return ProductionDataUpdatePropertyResource.MetaData;
				yield return OptimizerRequestMessageRequestResource.MetaData;
				yield return IprPointsResource.MetaData;
				yield return IprPointsLinkResource.MetaData;
				yield return IprPointSingleResource.MetaData;
				yield return EspCatalogPumpsResource.MetaData;
				yield return EspPumpResource.MetaData;
				yield return EspCurvePointResource.MetaData;
				yield return NetworkBranchNamesResource.MetaData;
				yield return NetworkBranchNameResource.MetaData;
				yield return NetworkBranchNamesLinkResource.MetaData;
			}
		}
	}
}
