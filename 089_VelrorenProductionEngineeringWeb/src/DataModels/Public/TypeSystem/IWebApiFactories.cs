/*
 * Factory reached through the metadata's Factories property: it builds nodes from a type or from
 * an existing node, handles a batch of nodes at once, and creates each request object that the web
 * service calls take.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem {
    using global::System;
    using global::System.Collections.Generic;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;

    public interface IWebApiFactories {
        IStrictOption<IWebApiNode> CreateInstance(IWebApiType t, IStatus status);

        IStrictOption<IWebApiNode> CreateInstance(IWebApiNode node, IStatus status);

        /// <summary>
        /// Returns only a unit result, so success or failure is read from the option and the
        /// status; replaceCollections defaults to false.
        /// </summary>
        IStrictOption<UnitType> CreateInstance(IEnumerable<IWebApiNode> nodes, IStatus status, bool replaceCollections = false);

        ISimulationRequest CreateSimulationRequest();

        IKeywordsRequest CreateKeywordsRequest();

        IDualStringRequest CreateDualStringRequest();

        IClientValidationRequest CreateValidationRequest();

        IWellExportRequest CreateMultiWellExportRequest(string exportWellsFolder);

        IOptimizerRequestMessageRequest CreateOptimizerRequestMessageRequest(string exportFolder);

        IModelSettingsRequest CreateModelSettingsRequest();

        IMultiWellsImportRequest CreateMultiWellImportRequest(String importWellsFolder);
    }
}
