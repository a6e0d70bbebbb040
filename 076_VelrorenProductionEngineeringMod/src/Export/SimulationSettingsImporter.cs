/*
 * Copies flow correlation and heat transfer settings from one IHeatTransferAndFlowCorrelations
 * object onto another. CopyManager resolves the source's effective settings from the importing
 * model's two bool options and clones each as a new version with a random name in the default
 * source. It then installs the clones as overrides on the target and clears the target's
 * use-default flags. The wellhead variant copies from the given well onto the first imported
 * wellhead, and the flowline variant copies from each dictionary value onto its key. The static
 * helpers act on the current model: one moves equipment back to defaults where its options are
 * set, the other clears both options.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    /// <summary>
    /// SimulationSettingsImporter is a helper class that implements the logics related to wellhead simulation settings.
    /// If UseLocal is checked, the setting are put to local correlation/heat transfers otherwise it is saved into default.
    /// </summary>
    public class SimulationSettingsImporter
    {
        /// <summary>
        /// Model whose two override options decide which settings are taken from a source object.
        /// </summary>
        private readonly Model importingModel_;

        #region Init

        public SimulationSettingsImporter([NotNull]Model importingModel)
        {
            importingModel_ = importingModel;
        }

        /// <summary>
        /// A missing option counts as false. Each enabled option gets its own transaction, and only
        /// equipment that already holds an override object is switched to use defaults.
        /// </summary>
        public static void UncheckOverrides([NotNull] Model currentModel)
        {
            var flowUseDefaults = currentModel.GetBoolOption(ModelOptionsExtension.OverrideFlowCorrelationsName);
            var heatUseDefaults = currentModel.GetBoolOption(ModelOptionsExtension.EnableOverrideDefaultHeatTransferName);

            var useDefaultFlowCorrelations = flowUseDefaults != null && flowUseDefaults.Value;
            var useDefaultHeatTransfer = heatUseDefaults != null && heatUseDefaults.Value;

            // Materialized once, so both passes work over the same equipment set.
            var heatsAndFlows = currentModel.Networks.SelectMany(n => n.Equipment).OfType<IHeatTransferAndFlowCorrelations>().ToList();
            
            if (useDefaultFlowCorrelations)
            {
                using (var updateTransaction = NuDataManager.NewTransaction())
                {
                    foreach (var v in heatsAndFlows.Where(x => x.OverrideCorrelation != null))
                    {
                        updateTransaction.Lock(v);
                        v.UseDefaultCorrelation = true;
                    }

                    updateTransaction.Commit();
                }
            }

            if (useDefaultHeatTransfer)
            {
                using (var updateTransaction = NuDataManager.NewTransaction())
                {
                    foreach (var v in heatsAndFlows.Where(x => x.OverrideTransferOptions != null))
                    {
                        updateTransaction.Lock(v);
                        v.UseDefaultHeatTransfer = true;
                    }

                    updateTransaction.Commit();
                }
            }
        }

        /// <summary>
        /// Each option is set to false in its own separate transaction.
        /// </summary>
        public static void SetSimulationsettingsToUseLocal(Model currentModel)
        {
            TransactionHelper.InsideTransaction(currentModel, tn =>
            {
                currentModel.SetBoolOption(ModelOptionsExtension.OverrideFlowCorrelationsName, false);
            });

            TransactionHelper.InsideTransaction(currentModel, tn =>
            {
                currentModel.SetBoolOption(ModelOptionsExtension.EnableOverrideDefaultHeatTransferName, false);
            });
        }

        #endregion

        public void ImportWellheadSimulationSettngs(WellHead importingWell, List<IDomainObject> importedNodes)
        {
            // Only the first WellHead among the imported nodes receives the settings.
            var importedWellhead = importedNodes.OfType<WellHead>().FirstOrDefault();                       
            CopyManager(importingWell, importedWellhead);
        }

        public void ImportFlowlineSimulationSettngs(Dictionary<Flowline, Flowline> simulationsettingsInformation)
        {
            foreach (var kvp in simulationsettingsInformation)
            {
                var oldFlowline = kvp.Key;
                var importedFlowline = kvp.Value;
                CopyManager(importedFlowline, oldFlowline);                               
            }
        }

        /// <summary>
        /// Returns null when the option is absent, which makes CopyManager skip. When the option is
        /// true, the object's DefaultFlowCorrelation is used; otherwise the object's own
        /// UseDefaultCorrelation flag picks between its default and its override.
        /// </summary>
        private FlowCorrelation GetFlowCorrelation(IHeatTransferAndFlowCorrelations objectHavingFlowProperty)
        {
            var useDefault = importingModel_.GetBoolOption(ModelOptionsExtension.OverrideFlowCorrelationsName);
            if (useDefault == null) return null;

            return useDefault.Value ? objectHavingFlowProperty.DefaultFlowCorrelation :
                objectHavingFlowProperty.UseDefaultCorrelation ? objectHavingFlowProperty.DefaultFlowCorrelation : objectHavingFlowProperty.OverrideCorrelation;
        }

        /// <summary>
        /// Same choice as GetFlowCorrelation, except that a true option takes the model's
        /// DefaultHeatTransferOptions rather than the object's own defaults.
        /// </summary>
        private HeatTransferOptions GetHeatTransferForOption(IHeatTransferAndFlowCorrelations objectHavingTransforOptonProperty)
        {
            var useDefault = importingModel_.GetBoolOption(ModelOptionsExtension.EnableOverrideDefaultHeatTransferName);
            if (useDefault == null) return null;

            return useDefault.Value ? importingModel_.DefaultHeatTransferOptions : 
                objectHavingTransforOptonProperty.UseDefaultHeatTransfer ? objectHavingTransforOptonProperty.DefaultHeatTransferOptions : objectHavingTransforOptonProperty.OverrideTransferOptions;
        }

        private void CopyManager(IHeatTransferAndFlowCorrelations copiedHeaAndCorrelationSource, IHeatTransferAndFlowCorrelations importedHeatAndCorrelationSource)
        {
            var importedFlowCorrelation = GetFlowCorrelation(copiedHeaAndCorrelationSource);
            var importedHeatTransferOption = GetHeatTransferForOption(copiedHeaAndCorrelationSource);

            // Both settings must resolve, so the target never gets only one of the two copied.
            if (importedFlowCorrelation == null || importedHeatTransferOption == null) return;

            FlowCorrelation copiedCorrelation;
            HeatTransferOptions copiedTransforOptions;

            using (var transaction = NuDataManager.NewTransaction())
            {
                // The "N" format gives 32 hex digits without hyphens, so each clone gets a fresh
                // name; clones are committed before the target is changed in a second transaction.
                copiedCorrelation =
                    (FlowCorrelation)FacadeAccessor.CreateVersion(importedFlowCorrelation.GetType(), importedFlowCorrelation,
                        System.Guid.NewGuid().ToString("N"), ProductionWorkspace.CurrentWorkspace.DefaultSource);

                copiedTransforOptions =
                    (HeatTransferOptions)FacadeAccessor.CreateVersion(importedHeatTransferOption.GetType(), importedHeatTransferOption,
                        System.Guid.NewGuid().ToString("N"), ProductionWorkspace.CurrentWorkspace.DefaultSource);

                transaction.Commit();
            }

            // Setting both use-default flags to false makes the target read the copied overrides
            // rather than its defaults.
            TransactionHelper.InsideTransaction(importedHeatAndCorrelationSource, tn =>
            {
                importedHeatAndCorrelationSource.OverrideCorrelation = copiedCorrelation;
                importedHeatAndCorrelationSource.OverrideTransferOptions = copiedTransforOptions;

                importedHeatAndCorrelationSource.UseDefaultCorrelation = false;
                importedHeatAndCorrelationSource.UseDefaultHeatTransfer = false;
            });
        }
    }
}
