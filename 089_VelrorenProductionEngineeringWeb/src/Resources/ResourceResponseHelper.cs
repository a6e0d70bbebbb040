/*
 * Maps each server link identifier to the response interface that a resource for that link
 * produces.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Server;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    internal static class ResourceResponseHelper
    {
        /// <summary>
        /// Several links share one response type, so the map cannot be inverted: four links map to
        /// INodeCreateResponse, and both the simulate and existing-results links map to
        /// ISimulationResultsResponse. The collection initializer calls Add, so two equal keys
        /// would make the type initializer fail when the class is first used. The property has no
        /// setter, but callers can still change the dictionary it returns.
        /// </summary>
        public static Dictionary<Uri, Type> ResourceResponseMap { get; } = new Dictionary<Uri, Type>
        {
            { ServerProtocol.KeywordsLinkId, typeof(INetworkKeywordResponse) },
            { ServerProtocol.OptimizerRequestMessageLinkId, typeof(IOptimizerRequestMessageResponse) },
            { ServerProtocol.OptimizerDualStringLinkId, typeof(IOptimizerDualStringResponse) },
            { ServerProtocol.OperationApplyResultsLinkId, typeof(IOperationApplyResultsResponse) },
            { ServerProtocol.ExistingResultsLinkId, typeof(ISimulationResultsResponse) },
            { ServerProtocol.SimulateLinkId, typeof(ISimulationResultsResponse) },
            { ServerProtocol.BoundaryPairFactoryLinkId, typeof(IBoundaryPairFactoryResponse) },
            { ServerProtocol.NetworkBranchNamesLinkId, typeof(INetworkConstraintBranchNamesResponse) },
            { ServerProtocol.SensitivityVariablesLinkId, typeof(ISensitivityVariablesClientResponse) },
            { ServerProtocol.CalculatedVariablesLinkId, typeof(ICalculatedVariablesClientResponse) },
            { ServerProtocol.ResetBoundaryConditionsLinkId, typeof(IResetBoundaryConditionsClientResponse) },
            { ServerProtocol.WellheadImportLinktId, typeof(IWellHeadImportResponse) },
            { ServerProtocol.WellheadExportLinktId, typeof(IWellHeadExportResponse) },
            { ServerProtocol.ConvertToWellHeadLinkId, typeof(INodeCreateResponse) },
            { ServerProtocol.ConvertToSourceLinkId, typeof(INodeCreateResponse) },
            { ServerProtocol.ConvertToSinkLinkId, typeof(INodeCreateResponse) },
            { ServerProtocol.GFALinkId, typeof(IGFAResponse) },
            { ServerProtocol.LoadFromCatalogLinkId, typeof(INodeCreateResponse) },
            { ServerProtocol.PerforationIprPointsLinkId, typeof(IIprPointsClientResponse) },
            { ServerProtocol.WellCalibrationResultsLinkId, typeof(DataModels.Public.WellCalibration.IWellCalibrationResultsResponse) },
        };
    }
}
