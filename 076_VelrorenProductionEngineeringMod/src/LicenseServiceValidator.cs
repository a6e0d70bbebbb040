/*
 * Caches license checks for the feature codes that flow correlation entry points require, and
 * answers later queries from that cache. A lazily created singleton collects the distinct
 * non-blank feature codes of the horizontal and vertical entry points of the given plugin
 * services. It then creates an active object that wraps the registered license service. Both
 * filling the cache and looking codes up go through the active object's scheduler.
 * InitializeLicenseStatus must be called first, because until then the active service field is
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.License;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    internal class ActiveLicenseHandler : ActiveObject<ILicenseService>, IActiveLicenseService
    {
        public static IActiveLicenseService CreateInstance(Velroren.Production.Common.ActiveServices.IActiveSystem activeSystem, ILicenseService licenseService)
        {
            // Blocks on Result until the active system has created the object.
            return activeSystem.CreateActiveObjectAsync<IActiveLicenseService, ActiveLicenseHandler, ILicenseService>("ActiveLicenseService", licenseService).Result;
        }

        private ILicenseService _licenseService;
        /// <summary>
        /// Maps each feature code to its validity; any code that was never initialized reads as
        /// invalid.
        /// </summary>
        private readonly Dictionary<string, bool> _dictLicenseValidation = new Dictionary<string, bool>();

        void IActiveLicenseService.InitializeLicenseStatus(IEnumerable<string> uniqueFEaturesCodes)
        {
            // The sequence may be a deferred query, so it is evaluated only when the scheduled
            // action runs, and this method returns without waiting for it.
            IEnumerable<string> featureCodes = uniqueFEaturesCodes;

            ScheduleAction(delegate
            {
                DoInitializeLicenseStatus(featureCodes);
            });
        }


        bool IActiveLicenseService.LicenseIsValid(string featureCode)
        {
            // Blocks the caller on Result until the scheduled lookup returns.
            return ScheduleFunction(delegate
            {
                return DoLicenseIsValid(featureCode);
            }).Result;
        }

        protected override void OnStartScheduled(ILicenseService parameter)
        {
            base.OnStartScheduled(parameter);
            // The license service arrives as the start parameter, not through the constructor, so
            // it is set only once the active object starts.
            _licenseService = parameter;
        }

        private void DoInitializeLicenseStatus(IEnumerable<string> featureCodes)
        {
            // Entries are overwritten by key, so initializing a code a second time replaces its
            // earlier result.
            featureCodes.ToList().ForEach(t => { _dictLicenseValidation[t] = _licenseService.LicenseIsValid(t); });
        }

        private bool DoLicenseIsValid(string featureCode)
        {
            // Unknown codes give false; for example, a code that no entry point required is
            // treated as unlicensed.
            return _dictLicenseValidation.ContainsKey(featureCode) && _dictLicenseValidation[featureCode];
        }
    }

    public class LicenseServiceValidator
    {
        private IActiveLicenseService activeLicenseService;
        private static readonly Lazy<LicenseServiceValidator> lazy = new Lazy<LicenseServiceValidator>();

        public static LicenseServiceValidator Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        public void InitializeLicenseStatus(IEnumerable<IPluginService> pluginServices)
        {
            // Later calls are ignored, even when they pass different plugin services.
            if (IsInitialized)
                return;

            // The sequence is materialized once because it is enumerated twice, once for each
            // correlation direction.
            var pluginServicesList = pluginServices as IList<IPluginService> ?? pluginServices.ToList();
            IEnumerable<FlowCorrelationEntryPoint> flowCorrelationEntryPoints = MultiPhaseFlowCorrelation.GetFlowCorrelationEntryPoints(pluginServicesList, FlowCorrelationEntryPointType.HorizontalFlowCorrelation)
                    .Concat(MultiPhaseFlowCorrelation.GetFlowCorrelationEntryPoints(pluginServicesList, FlowCorrelationEntryPointType.VerticalFlowCorrelation));

            // Blank requirements are dropped and repeats are merged; for example, features A,
            // empty, A and B give the codes A and B.
            var uniqueFEaturesCodes = flowCorrelationEntryPoints
                    .Where(entryPoint => !string.IsNullOrWhiteSpace(entryPoint.RequiredLicenseFeature))
                    .Select(entryPoint => entryPoint.RequiredLicenseFeature)
                    .Distinct();


            activeLicenseService = ActiveLicenseHandler.CreateInstance

                (PipesimActiveSystem.Instance.ActiveSystem, ServiceDirectory.GetService<ILicenseService>());

            activeLicenseService.InitializeLicenseStatus(uniqueFEaturesCodes);
        }

        public bool IsInitialized =>  activeLicenseService!=null;

        public bool LicenseIsValid(string featureCode)
        {
            return activeLicenseService.LicenseIsValid(featureCode);
        }

    }
}
