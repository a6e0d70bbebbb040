/*
 * Gathers validation items for well heads and for everything attached to them. The public
 * GetValidationScope keeps only root objects whose Final is a WellHead and bulk-primes their
 * related data. It then sends well heads that are not good to deletedItems and passes the rest to
 * the private overload. That overload builds the well head's own item and a path prefix, asks the
 * finder for a provider for each kind of child, and collects every child's items in one list that
 * the helper methods append to. At the end the well head item and all child items go either to the
 * returned sequence or to itemsOutOfScope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// GetSourcedObject ties this provider to WellHead; the interface methods below do the work.
    /// </summary>
    public class WellHeadGroupValidationScopeProvider : IGroupValidationScopeProvider, Velroren.Production.Engineering.Model.Infrastructure.Basics.IObjectSource<Type>
    {
        public Type GetSourcedObject()
        {
            return (typeof(WellHead));
        }

        /// <summary>
        /// Root objects whose Final is not a WellHead are ignored. itemsOutOfScope and deletedItems
        /// belong to the caller and are only appended to. When pathToTarget is null, each well head
        /// gets its own path from GetPathToTarget.
        /// </summary>
        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            // Materialised once, so the priming and the loop below work on the same set without
            // enumerating rootObjects again.
            var potentialObjects = rootObjects.Where(x => x.Final is WellHead).ToList();
            var wellHeads = potentialObjects.Select(x => (WellHead)x.Final).ToList();
            // The whole loop runs inside this using block, and AddRange enumerates each child
            // sequence at once, so all child lookups finish before the accessor is disposed.
            using (FacadeAccessor.PrimeProperties<WellHead>(wellHeads))
            {
                WellHeadAccessor.Prime(wellHeads);
                // Priming chain: well heads to boreholes to well strings to downhole equipment.
                // The equipment list is materialised because two priming calls below read it.
                var equipmentList = WellStringAccessor.PrimeDownholeEquipment(BoreholeAccessor.PrimeWellStrings(WellHeadAccessor.PrimeBoreholes(wellHeads, null))).ToList();
                FluidLinkAccessor.PrimeInflowModels(equipmentList.OfType<FluidLink>());
                EquipmentAccessor.PrimeLocation(equipmentList);
                // Primes the well stream outlets of the well heads, then their PQ curves.
                SourceAccessor.PrimePQCurve(WellHeadAccessor.PrimeWellStreamOutlets(wellHeads, null), null);

                var result = new List<ValidationItem>();
                foreach (IFullyQualifiedObject qualifiedObject in potentialObjects)
                {
                    var wellHead = qualifiedObject.Final as WellHead;

                    // A well head that is not good goes to deletedItems and adds no items; its
                    // children are never visited.
                    if (wellHead.IsGood)
                    {
                        // A non-null pathToTarget is passed unchanged to every well head in the
                        // batch.
                        result.AddRange(GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(wellHead);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Resource label for a well, followed by the colon resource and the name only when the
        /// name is non-empty. A well with an empty name gets just the well label.
        /// </summary>
        internal static string GetPathToTarget(WellHead well)
        {
            return CoreResourceStrings.Validation_Well + (string.IsNullOrEmpty(well.Name) ? string.Empty : CoreResourceStrings.Validation_Colon + well.Name);
        }

        /// <summary>
        /// Returns an empty sequence when the last element of the qualified object is not a
        /// WellHead, or when its Root is not an IValidation. Otherwise every child provider is run,
        /// and the result depends on the scope test at the end.
        /// </summary>
        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            WellHead wellhead = qualifiedObject.Last() as WellHead;

            if (wellhead == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            IValidation root = qualifiedObject.Root as IValidation;

            if (root == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var wellHeadValidationItem = new ValidationItem(wellhead, root, pathToTarget ?? GetPathToTarget(wellhead));
            // Child paths for outlets, fluid links, zone links, tubulars and equipment start with
            // this prefix: the well path plus a separator.
            var validationPathPrefix = wellHeadValidationItem.PathToTargetObject + CoreResourceStrings.Validation_PathSeparator;
            var validationItems = new List<ValidationItem>();

            // Advanced wells get one stream outlet per valid well string of the default borehole.
            // Other wells get their single WellStreamOutlet if it is set. A non-advanced well with
            // no outlet gets no outlet items.
            if (wellhead.WellType == WellType.Advanced)
            {
                // Lazy projection; it is evaluated only when the Source provider enumerates the
                // constructed objects.
                var targetItems = wellhead.DefaultBorehole.GetValidWellStrings().Select(w => w.StreamOutlet);
                ConstructFullyQualifiedObjectAndValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, validationPathPrefix, targetItems, validationItems);
            }
            else if (wellhead.WellStreamOutlet != null)
            {
                var targetItems = new List<Source>() { wellhead.WellStreamOutlet };
                ConstructFullyQualifiedObjectAndValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, validationPathPrefix, targetItems, validationItems);
            }

            // Covers fluid links in every borehole and well string with no IsActive filter, unlike
            // the equipment passes below. Fluid links whose type has no provider are skipped.
            foreach (var fluidLink in wellhead.Boreholes.SelectMany(x => x.WellStrings).SelectMany(x => x.DownholeEquipment).OfType<FluidLink>())
            {
                string newPathToTarget = validationPathPrefix + CoreResourceStrings.Validation_Well_Fluidlink + CoreResourceStrings.Validation_PathSeparator + fluidLink.Name;
                var provider = finder.Find(fluidLink.GetType());
                if (provider != null)
                {
                    // The child is appended to the well's qualified object, so the provider sees
                    // the full chain from the root down to the fluid link.
                    validationItems.AddRange(provider.GetValidationScope(activeRootObjects, new[] { qualifiedObject.Append(fluidLink) }, itemsOutOfScope, deletedItems, finder, newPathToTarget));
                }
            }

            // The order of the calls from here on fixes the order of the items in validationItems.
            ValidateNetwork(activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, validationPathPrefix, wellhead, validationItems);

            // Covers well strings from all boreholes. Materialised because the tubing validation
            // and each equipment pass below read it.
            var wellStrings = wellhead.Boreholes.SelectMany(x => x.WellStrings).ToList();
            ValidateWellStringsAndTubingSections(activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, validationPathPrefix, wellStrings, validationItems);

            // Flow correlation, corrosion and heat transfer receive the well path without the
            // trailing separator that the prefix has.
            ValidateFlowCorrelationSetting(wellhead, activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, wellHeadValidationItem.PathToTargetObject, validationItems);

            ValidateCorrosion(wellhead, activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, wellHeadValidationItem.PathToTargetObject, validationItems);

            ValidateHeatTransferOption(wellhead, activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, wellHeadValidationItem.PathToTargetObject, validationItems);

            // These items need fully qualified object and should be validated like other child classes
            var action = new Action<IEnumerable<Equipment>>(equipmentList =>
            {
                foreach (Equipment equipment in equipmentList)
                {
                    // For UserEquipment the qualifier is its own EquipmentType string. Every other
                    // type takes its category label from GetEquipmentQualifier. The path is then
                    // built by ValidationPathHelper from the prefix, qualifier and equipment name.
                    string qualifier = (equipment is UserEquipment) ? (equipment as UserEquipment).EquipmentType : GetEquipmentQualifier(equipment.GetType());
                    string newPathToTarget = ValidationPathHelper.GetPath(new List<string> { validationPathPrefix, qualifier, equipment.Name });
                    // A type without a registered provider is skipped silently.
                    var provider = finder.Find(equipment.GetType());
                    if (provider != null)
                    {
                        validationItems.AddRange(provider.GetValidationScope(activeRootObjects, new[] { qualifiedObject.Append(equipment) }, itemsOutOfScope, deletedItems, finder, newPathToTarget));
                    }
                }
            });

            // Each call gathers the active downhole equipment of one type across all well strings.
            // Items are therefore grouped by type in the order listed here: artificial lift first,
            // then downhole equipment, then keywords and spot reports.
            AddValidationItemsForEquipment<PCP>(wellStrings, action);
            AddValidationItemsForEquipment<ESP>(wellStrings, action);
            AddValidationItemsForEquipment<GasLiftInjection>(wellStrings, action);
            AddValidationItemsForEquipment<RodPump>(wellStrings, action);
            AddValidationItemsForEquipment<UserEquipment>(wellStrings, action);

            AddValidationItemsForEquipment<Packer>(wellStrings, action);
            AddValidationItemsForEquipment<TubingPlug>(wellStrings, action);
            AddValidationItemsForEquipment<SlidingSleeve>(wellStrings, action);
            AddValidationItemsForEquipment<FlowControlValve>(wellStrings, action);
            AddValidationItemsForEquipment<SSSV>(wellStrings, action);
            AddValidationItemsForEquipment<Choke>(wellStrings, action);
            AddValidationItemsForEquipment<Injector>(wellStrings, action);
            AddValidationItemsForEquipment<SinglephaseSeparator>(wellStrings, action);

            AddValidationItemsForEquipment<EngineKeywords>(wellStrings, action);
            AddValidationItemsForEquipment<SpotReport>(wellStrings, action);

            // The well is in scope only when it is not a built-in template, has no Model, and is
            // active. Otherwise the well item and all collected child items move to
            // itemsOutOfScope and nothing is returned. Items that child providers already put into
            // the caller's lists stay there.
            if (!wellhead.IsBuiltinTemplate
                && wellhead.Model == null
                && wellhead.IsActive)
            {
                // The well head's own item comes first, followed by the child items in collection
                // order.
                return new[] { wellHeadValidationItem }.Concat(validationItems);
            }
            else
            {
                itemsOutOfScope.Add(wellHeadValidationItem);
                itemsOutOfScope.AddRange(validationItems);
                return Enumerable.Empty<ValidationItem>();
            }
        }

        /// <summary>
        /// Lazily yields qualifiedObject.Append(item) for each item. It checks nothing, and nothing
        /// is built until the caller enumerates the result.
        /// </summary>
        private IEnumerable<IFullyQualifiedObject> ConstructAndValidateFullyQualifiedObjects(IFullyQualifiedObject qualifiedObject, IEnumerable<NamedItem> items)
        {
            foreach (NamedItem item in items)
            {
                yield return qualifiedObject.Append(item);
            }
        }

        /// <summary>
        /// Looks up the provider for the Source type, not for each outlet's runtime type; if none
        /// is registered, nothing is added. All outlets share one path: the prefix plus the
        /// wellstream outlet label, with no outlet name. Unlike the other children, the provider
        /// receives the original rootObjects concatenated with the new qualified objects.
        /// </summary>
        private void ConstructFullyQualifiedObjectAndValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string validationPathPrefix, IEnumerable<Source> items, List<ValidationItem> validationItems)
        {
            string newPathToTarget = validationPathPrefix + CoreResourceStrings.Validation_Well_SurfaceEquipment_WellstreamOutlet;

            var provider = finder.Find(typeof(Source));

            if (provider == null)
            {
                return;
            }

            var constructedItems = ConstructAndValidateFullyQualifiedObjects(qualifiedObject, items);
            validationItems.AddRange(provider.GetValidationScope(activeRootObjects, rootObjects.Concat(constructedItems), itemsOutOfScope, deletedItems, finder, newPathToTarget));
        }

        /// <summary>
        /// The IsActive filter runs before OfType, so inactive items of any type are dropped. The
        /// action is invoked even when the filtered list is empty.
        /// </summary>
        private static void AddValidationItemsForEquipment<T>(IEnumerable<WellString> wellStringCollection, Action<IEnumerable<T>> action) where T : NamedItem
        {
            var equipmentList = wellStringCollection.SelectMany(x => x.DownholeEquipment).Where(x => x.IsActive).OfType<T>().ToList();
            action.Invoke(equipmentList);
        }

        /// <summary>
        /// Delegates to DeWaardTpaGroupValidatorHelper with the well's own path and appends
        /// whatever it returns.
        /// </summary>
        private static void ValidateCorrosion(WellHead wellhead, IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget, List<ValidationItem> validationItems)
        {
            var validationItemsTemp = DeWaardTpaGroupValidatorHelper.GetCorrosionValidationItems(
                wellhead,
                activeRootObjects,
                itemsOutOfScope,
                deletedItems,
                finder,
                qualifiedObject,
                pathToTarget);

            validationItems.AddRange(validationItemsTemp);
        }

        /// <summary>
        /// Adds items only when the well has a current model and an OverrideCorrelation. The path
        /// is the simulation settings label, a separator, the flow correlation label, a separator,
        /// then the well path.
        /// </summary>
        private static void ValidateFlowCorrelationSetting(WellHead wellhead, IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget,
            List<ValidationItem> validationItems)
        {
            // The model is only tested for null; its value is not used further.
            Model model = wellhead.GetCurrentModel();

            if (model == null)
            {
                return;
            }

            // As with the heat-transfer options, a well without an OverrideCorrelation gives no
            // items. The provider that Find returns is used without a
            // null check.
            FlowCorrelation flowCorrelationSetting = wellhead .OverrideCorrelation;

            if (flowCorrelationSetting == null)
            {
                return;
            }

            // Gives a path of the form settings / flow correlation / well path, where each "/" is
            // the separator resource.
            StringBuilder newPathToTarget = new StringBuilder();
            newPathToTarget.Append(CoreResourceStrings.Validation_SimulationSettings);
            newPathToTarget.Append(CoreResourceStrings.Validation_PathSeparator);
            newPathToTarget.Append(CoreResourceStrings.Validation_SimulationSettings_FlowCorrelation);
            newPathToTarget.Append(CoreResourceStrings.Validation_PathSeparator);
            newPathToTarget.Append(pathToTarget);

            var provider = finder.Find(flowCorrelationSetting.GetType());
            validationItems.AddRange(provider.GetValidationScope(activeRootObjects, new[] { qualifiedObject.Append(flowCorrelationSetting) }, itemsOutOfScope, deletedItems, finder, newPathToTarget.ToString()));
        }

        /// <summary>
        /// Uses the same gating as the flow correlation check, but on OverrideTransferOptions: a
        /// current model and non-null options are required. The path uses the heat transfer label
        /// and, unlike the flow correlation path, ends with a separator.
        /// </summary>
        private static void ValidateHeatTransferOption(WellHead wellhead, IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget,
            List<ValidationItem> validationItems)
        {
            Model model = wellhead.GetCurrentModel();

            if (model == null)
            {
                return;
            }

            HeatTransferOptions transferOptions = wellhead.OverrideTransferOptions;

            if (transferOptions == null)
            {
                return;
            }

            StringBuilder newPathToTarget = new StringBuilder();
            newPathToTarget.Append(CoreResourceStrings.Validation_SimulationSettings);
            newPathToTarget.Append(CoreResourceStrings.Validation_PathSeparator);
            newPathToTarget.Append(CoreResourceStrings.Validation_SimulationSettings_HeatTransferOptions);
            newPathToTarget.Append(CoreResourceStrings.Validation_PathSeparator);
            newPathToTarget.Append(pathToTarget);
            // Trailing separator appended after the well path.
            newPathToTarget.Append(CoreResourceStrings.Validation_PathSeparator);

            var provider = finder.Find(transferOptions.GetType());
            validationItems.AddRange(provider.GetValidationScope(activeRootObjects, new[] { qualifiedObject.Append(transferOptions) }, itemsOutOfScope, deletedItems, finder, newPathToTarget.ToString()));
        }

        /// <summary>
        /// Every tubing section shares one path: pathToTarget, a separator, then the tubulars
        /// label. No section name is added. The provider is found by each section's runtime type.
        /// </summary>
        private static void ValidateWellStringsAndTubingSections(IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget, List<WellString> wellStrings, List<ValidationItem> validationItems)
        {
            StringBuilder newPathToTarget = new StringBuilder();
            newPathToTarget.Append(pathToTarget);
            newPathToTarget.Append(CoreResourceStrings.Validation_PathSeparator);
            newPathToTarget.Append(CoreResourceStrings.Validation_Tubulars);

            var tubingSections = wellStrings.SelectMany(x => x.GetSections()).ToList();
            foreach (ModelItem wellStringItem in tubingSections)
            {
                var provider = finder.Find(wellStringItem.GetType());
                validationItems.AddRange(provider.GetValidationScope(activeRootObjects, new[] { qualifiedObject.Append(wellStringItem) }, itemsOutOfScope, deletedItems, finder, newPathToTarget.ToString()));
            }
        }

        /// <summary>
        /// pathToTarget already ends with a separator, so the zone link label follows it directly
        /// and the path ends with a separator. All zone links of all boreholes share this path.
        /// </summary>
        private static void ValidateNetwork(IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget, WellHead wellhead, List<ValidationItem> validationItems)
        {
            StringBuilder newPathToTarget = new StringBuilder();
            newPathToTarget.Append(pathToTarget);
            newPathToTarget.Append(CoreResourceStrings.Validation_Zonelink);
            newPathToTarget.Append(CoreResourceStrings.Validation_PathSeparator);

            foreach (ZoneLink zoneLink in wellhead.Boreholes.SelectMany(x => x.ZoneLinks))
            {
                var provider = finder.Find(zoneLink.GetType());
                // Each zone link is appended to the well's qualified object before its provider is
                // called.
                validationItems.AddRange(provider.GetValidationScope(activeRootObjects, new[] { qualifiedObject.Append(zoneLink) }, itemsOutOfScope, deletedItems, finder, newPathToTarget.ToString()));
            }
        }

        /// <summary>
        /// Maps an equipment type to its category label. PCP, ESP, GasLiftInjection and RodPump map
        /// to artificial lift; the other keys map to downhole equipment. The dictionary is rebuilt
        /// on every call.
        /// </summary>
        private static string GetEquipmentQualifier(Type t)
        {
            var qualifierMap = new Dictionary<Type, string>()
            {
                { typeof(PCP), CoreResourceStrings.Validation_ArtificialLiftEquipment },
                { typeof(ESP), CoreResourceStrings.Validation_ArtificialLiftEquipment },
                { typeof(GasLiftInjection), CoreResourceStrings.Validation_ArtificialLiftEquipment },
                { typeof(RodPump), CoreResourceStrings.Validation_ArtificialLiftEquipment },

                { typeof(Packer), CoreResourceStrings.Validation_DownholeEquipment },
                { typeof(TubingPlug), CoreResourceStrings.Validation_DownholeEquipment },
                { typeof(SlidingSleeve), CoreResourceStrings.Validation_DownholeEquipment },
                { typeof(FlowControlValve), CoreResourceStrings.Validation_DownholeEquipment },
                { typeof(SSSV), CoreResourceStrings.Validation_DownholeEquipment },
                { typeof(Choke), CoreResourceStrings.Validation_DownholeEquipment },
                { typeof(Injector), CoreResourceStrings.Validation_DownholeEquipment },
                { typeof(SinglephaseSeparator), CoreResourceStrings.Validation_DownholeEquipment },

                { typeof(EngineKeywords), CoreResourceStrings.Validation_DownholeEquipment },
                { typeof(SpotReport), CoreResourceStrings.Validation_DownholeEquipment }
            };

            // The lookup is by exact runtime type. Under Dictionary semantics, a type that is not
            // a key, including a subclass of a listed type, makes the indexer throw
            // KeyNotFoundException.
            return qualifierMap[t];
        }
    }
}
