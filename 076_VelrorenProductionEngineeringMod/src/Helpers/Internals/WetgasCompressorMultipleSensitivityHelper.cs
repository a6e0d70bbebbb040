/*
 * Copies wet gas compressor entries in a main code dictionary onto every active wet gas compressor
 * on the producer's branch, depending on the sensitivities given.
 * CheckWetGasCompressorSensitivities runs first and records, in instance properties, whether a
 * wellhead liquid flowrate or exit liquid flowrate sensitivity exists, along with its source id.
 * AddExtraMainItemsForWetGasCompressors then collects the booster ids along the path. For each
 * recorded flag, it copies the matching keys under each booster id. Flags set by one call remain
 * set on the same instance for later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals
{
    public class WetgasCompressorMultipleSensitivityHelper
    {
        /// <summary>
        /// Set by the first apply-all WellHeadLiquidFlowrate sensitivity, whose base object id goes
        /// into SetHoldUpExitOfPipeForLHS.
        /// </summary>
        private bool IsWellheadLiquidFlowrateSensitive { get; set; }
        private bool IsSetHoldUpExitOfPipeForRHS { get; set; }
        private int SetHoldUpExitOfPipeForLHS { get; set; }
        private int SetHoldUpExitOfPipeForRHS { get; set; }

        public void AddExtraMainItemsForWetGasCompressors(SingleBranchOperation operation, IDictionary<string, string> mainCodeItems, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            CheckWetGasCompressorSensitivities(sensitivities);
            // With neither sensitivity found there is nothing to copy, so the dictionary is left
            // untouched.
            if (!IsWellheadLiquidFlowrateSensitive && !IsSetHoldUpExitOfPipeForRHS)
            {
                return;
            }

            var producer = operation.Producer as WellHead;
            // Only injection wellheads stop here; a producer that is not a WellHead casts to null
            // and continues.
            if (producer != null && producer.IsInjection)
            {
                return;
            }

            var paths = new List<NamedItem>(operation.Model.DefaultNetwork.FindPathsConnectedWithNode(operation.Producer, false));
            List<MultiphaseBooster> boosters = new List<MultiphaseBooster>();
            // Paths are walked in order up to and including the branch terminator, so boosters
            // beyond it are left out, while the terminator itself is still checked.
            foreach (var path in paths)
            {
                if (path is MultiphaseBooster && path.IsActive)
                {
                    boosters.Add(path as MultiphaseBooster);
                }

                if (path == operation.BranchTerminator)
                {
                    break;
                }
            }
            // Keeps only wet gas compressor boosters; other active booster types on the path are
            // dropped.
            List<int> boosterIds = boosters.Where(b => b.BoosterType == BoosterType.melteToWetGasCompressor).Select(b => b.Id).ToList();

            if (IsWellheadLiquidFlowrateSensitive)
            {
                AddExtraItemsForWetGasCompressor(mainCodeItems, SetHoldUpExitOfPipeForLHS, boosterIds, dh17u8.mf5ztghr("", 33479));
            }
            if (IsSetHoldUpExitOfPipeForRHS)
            {
                AddExtraItemsForWetGasCompressor(mainCodeItems, SetHoldUpExitOfPipeForRHS, boosterIds, dh17u8.mf5ztghr("", 36575));
            }
        }

        /// <summary>
        /// Each key that starts with the id text and contains engineKeyword is re-added with every
        /// occurrence of the id text replaced by a booster id. For example, id 12, key "12_X" and
        /// booster ids 7 and 9 add "7_X" and "9_X" with the same value.
        /// </summary>
        private static void AddExtraItemsForWetGasCompressor(IDictionary<string, string> mainCodeItems, int id, List<int> boosterIds, string engineKeyword)
        {
            // ToList takes a snapshot, because the loop below changes mainCodeItems and would
            // otherwise break the enumeration.
            List<KeyValuePair<string, string>> setHoldUpExitOfpipeCodeItems = mainCodeItems.Where(kvp =>
                    kvp.Key.StartsWith(id.ToString()) && kvp.Key.Contains(engineKeyword)).ToList();

            foreach (var item in setHoldUpExitOfpipeCodeItems)
            {
                string key = item.Key;
                foreach (var boosterId in boosterIds)
                {
                    var modifiedKey = key.Replace(id.ToString(), boosterId.ToString());
                    // Removing first lets Add overwrite an existing entry instead of throwing on
                    // the duplicate key.
                    if (mainCodeItems.ContainsKey(modifiedKey))
                    {
                        mainCodeItems.Remove(modifiedKey);
                    }
                    mainCodeItems.Add(modifiedKey, item.Value);
                }
            }
        }

        private void CheckWetGasCompressorSensitivities(IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            // Sensitivities without ApplyAll are ignored.
            foreach (var sensitivity in sensitivities.Where(s => s.ApplyAll))
            {
                var booster = sensitivity.PropertyOwner as MultiphaseBooster;
                var melteToWetGasCompressorWrapper = sensitivity.PropertyOwner as MelteToWetGasCompressorParameterBag;
                // && binds tighter than ||, so this is true for a wet gas compressor booster or
                // for any MelteToWetGasCompressorParameterBag owner.
                bool isWetGasCompressor = booster != null && booster.BoosterType == BoosterType.melteToWetGasCompressor || melteToWetGasCompressorWrapper != null;
                if (isWetGasCompressor)
                {
                    switch (sensitivity.PropertyName)
                    {
                        case "ExitLiquidMassFlowrate":
                            // Only the parameter bag form records an exit sensitivity; a later one
                            // logs a warning and keeps the first booster id.
                            if (melteToWetGasCompressorWrapper != null)
                            {
                                if (IsSetHoldUpExitOfPipeForRHS)
                                {
                                    ContextCoreLogger.Warn("Liquid flowrate at exit is sensitive. This can influence ExitLiquidVolumeFraction and LiquidHoldupFraction calculated from jet table, if any with selected VLP curve type", "WetGasCompressorSensitivityHelper");
                                    break;
                                }
                                IsSetHoldUpExitOfPipeForRHS = true;
                                SetHoldUpExitOfPipeForRHS = melteToWetGasCompressorWrapper.Booster.Id;
                            }
                            break;

                        case "WellHeadLiquidFlowrate":
                            // The first match wins; later matches only log a warning.
                            if (IsWellheadLiquidFlowrateSensitive)
                            {
                                ContextCoreLogger.Warn("Wellhead Liquid flowrate is sensitive. This can influence ExitLiquidVolumeFraction and LiquidHoldupFraction calculated from jet table, if any with selected VLP curve type", "WetGasCompressorSensitivityHelper");
                            }
                            else
                            {
                                IsWellheadLiquidFlowrateSensitive = true;
                                SetHoldUpExitOfPipeForLHS = sensitivity.BaseObject.Id;
                            }
                            break;
                    }
                }
            }
        }
    }
}
