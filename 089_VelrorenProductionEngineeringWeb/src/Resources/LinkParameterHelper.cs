namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    using global::System;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
    using Velroren.Production.Engineering.WebApiClient.Resources.BoundaryPairFactory;
    using Velroren.Production.Engineering.WebApiClient.Resources.GFA;
    using Velroren.Production.Engineering.WebApiClient.Resources.Keywords;
    using Velroren.Production.Engineering.WebApiClient.Resources.LoadFromCatalog;
    using Velroren.Production.Engineering.WebApiClient.Resources.NodeConverter;
    using Velroren.Production.Engineering.WebApiClient.Resources.Optimizer;
    using Velroren.Production.Engineering.WebApiClient.Resources.Simulate;
    using Velroren.Production.Engineering.WebApiClient.Resources.WellCalibration;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
    using Velroren.Production.Engineering.WebApiClient.System;

    /// <summary>
    /// The actions behind the links a node carries: each sends the link's request, with the body
    /// the caller gives where the link takes one, and hands back the response of the link's type
    /// (<see cref="ResourceResponseHelper.ResourceResponseMap"/>).
    /// </summary>
    internal static class LinkParameterHelper
    {
        public static IStrictOption<object> GetNetworKeywords(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new KeywordsResource(facade, link, request?.RequestContent));
        }

        public static IStrictOption<object> GetOptimizerRequestMessage(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new OptimizerRequestMessageResource(facade, link, request?.RequestContent));
        }

        public static IStrictOption<object> GetOptimizerDualString(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new OptimizerDualStringResource(facade, link, request?.RequestContent));
        }

        public static IStrictOption<object> OperationApplyResults(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new OperationApplyResultsResource(facade, link));
        }

        public static IStrictOption<object> ExistingResults(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new SimulationResultsResource(link, service, facade, true));
        }

        /// <summary>
        /// Starts the simulation, then follows it to its results.
        /// </summary>
        public static IStrictOption<object> RunSimulation(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            var webService = (PipesimWebService)service;
            var started = new SimulateResource(webService.NetworkFacade, link, request?.RequestContent).Execute(Metadata(webService), status);
            return webService.GetSimulationResultsResponses(status, started);
        }

        public static IStrictOption<object> BoundaryPairFactory(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new BoundaryPairFactoryClientResource(facade, link));
        }

        public static IStrictOption<object> NetworkBranchNames(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new NetworkConstraintBranchNamesClientResource(facade, link));
        }

        public static IStrictOption<object> WellImport(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new WellHeadImportResource(service, facade, link, request?.RequestContent));
        }

        public static IStrictOption<object> WellExport(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new WellHeadExportResource(facade, link, request?.RequestContent));
        }

        public static IStrictOption<object> SensitivityVariables(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new SensitivityVariablesClientResource(service, facade, link));
        }

        public static IStrictOption<object> CalculatedVariables(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new CalculatedVariablesClientResource(service, facade, link));
        }

        public static IStrictOption<object> ResetBoundaryConditions(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new ResetBoundaryConditionsClientResource(service, facade, link));
        }

        public static IStrictOption<object> NodeConvert(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new NodeConverterResource(facade, service, link));
        }

        public static IStrictOption<object> Gfa(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new GFAResource(link, facade));
        }

        public static IStrictOption<object> LoadFromCatalog(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new LoadFromCatalogResource(facade, service, link));
        }

        public static IStrictOption<object> GetPerforationIprPoints(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new IprPointsClientResource(service, facade, link));
        }

        public static IStrictOption<object> GetWellCalibrationResults(IPipesimWebService service, Uri link, IStatus status, IISJsonLdSerializable request)
        {
            return Execute(service, status, facade => new WellCalibrationResultsResource(facade, link));
        }

        private static IStrictOption<object> Execute<T>(IPipesimWebService service, IStatus status, Func<INetworkFacade, ResourceBase<T>> resource) where T : class
        {
            var webService = (PipesimWebService)service;
            return resource(webService.NetworkFacade).Execute(Metadata(webService), status);
        }

        private static IWebApiInternalMetadata Metadata(PipesimWebService service)
        {
            return (IWebApiInternalMetadata)service.Metadata;
        }
    }
}
