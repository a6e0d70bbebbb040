/*
 * Turns annotation types into result constants and model item categories, builds the sorted
 * per-equipment annotation lists shown for simulation results, and keeps the registry of context
 * menu commands. GetResultConstantForAnnotationType and GetModelItemTypeForAnnotationType give a
 * (category, constant) pair that UpdateVisibleResultConstantsTable stores in a visibility table.
 * IsAnnotationTypeVisible and ParseResultsForVisibleAnnotations read that table when results are
 * parsed. The RegisterCommand overloads all end in the Func<string> overload, which appends
 * PresentationCommand descriptors to the shared commandDescriptors list; UnRegisterCommand removes
 * them. GetCommands builds the menu for a selection from the per-id GetCommands overload and
 * GetPresentation.
 */
namespace Velroren.Production.Engineering.Desktop.Services
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Velroren.Ocean.Units;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Common.Units;
    using Velroren.Production.Engineering.Desktop.Commands;
    using Velroren.Production.Engineering.GISNetwork.Extensions;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

    /// <summary>
    /// Contains implementation of IPresentationService.
    /// </summary>
    internal partial class PresentationService : IPresentationService
    {
        #region Methods

        /// <summary>
        /// Converting an annotation type into its associated resultConstant.
        /// </summary>
        /// <param name="annotationType"> Annotation type.</param>
        /// <returns>Constant for results. </returns>
        public static string GetResultConstantForAnnotationType(AnnotationType annotationType)
        {
            // Each measured quantity has four annotation variants: plain, SolidParticle, SolidBed
            // and SolidDeg. All four map to the same result constant, so the variant only matters
            // for the category chosen by GetModelItemTypeForAnnotationType. For example,
            // PressureDropSolidBed and PressureDrop both give Result.PressureDrop.
            string resultConstant;
            switch (annotationType)
            {
                case AnnotationType.FlowRate:
                case AnnotationType.FlowRateSolidParticle:
                case AnnotationType.FlowRateSolidBed:
                case AnnotationType.FlowRateSolidDeg:
                    resultConstant = Result.FlowRate;
                    break;
                case AnnotationType.Pressure:
                case AnnotationType.PressureSolidParticle:
                case AnnotationType.PressureSolidBed:
                case AnnotationType.PressureSolidDeg:
                    resultConstant = Result.Pressure;
                    break;
                case AnnotationType.PressureDrop:
                case AnnotationType.PressureDropSolidParticle:
                case AnnotationType.PressureDropSolidBed:
                case AnnotationType.PressureDropSolidDeg:
                    resultConstant = Result.PressureDrop;
                    break;
                case AnnotationType.FVF:
                case AnnotationType.FVFSolidParticle:
                case AnnotationType.FVFSolidBed:
                case AnnotationType.FVFSolidDeg:
                    resultConstant = Result.FVF;
                    break;
                case AnnotationType.BeggsAndBrillHoldup:
                case AnnotationType.BeggsAndBrillHoldupSolidParticle:
                case AnnotationType.BeggsAndBrillHoldupSolidBed:
                case AnnotationType.BeggsAndBrillHoldupSolidDeg:
                    resultConstant = Result.BeggsAndBrillHoldup;
                    break;
                case AnnotationType.PatternFactor:
                case AnnotationType.PatternFactorSolidParticle:
                case AnnotationType.PatternFactorSolidBed:
                case AnnotationType.PatternFactorSolidDeg:
                    resultConstant = Result.PatternFactor;
                    break;
                case AnnotationType.SlugFlowHoldup:
                case AnnotationType.SlugFlowHoldupSolidParticle:
                case AnnotationType.SlugFlowHoldupSolidBed:
                case AnnotationType.SlugFlowHoldupSolidDeg:
                    resultConstant = Result.SlugFlowHoldup;
                    break;
                case AnnotationType.SuperficialVelocity:
                case AnnotationType.SuperficialVelocitySolidParticle:
                case AnnotationType.SuperficialVelocitySolidBed:
                case AnnotationType.SuperficialVelocitySolidDeg:
                    resultConstant = Result.SuperficialVelocity;
                    break;
                case AnnotationType.TBoundary:
                case AnnotationType.TBoundarySolidParticle:
                case AnnotationType.TBoundarySolidBed:
                case AnnotationType.TBoundarySolidDeg:
                    resultConstant = Result.TBoundary;
                    break;
                case AnnotationType.THydraulic:
                case AnnotationType.THydraulicSolidParticle:
                case AnnotationType.THydraulicSolidBed:
                case AnnotationType.THydraulicSolidDeg:
                    resultConstant = Result.THydraulic;
                    break;
                case AnnotationType.TAmbient:
                case AnnotationType.TAmbientSolidParticle:
                case AnnotationType.TAmbientSolidBed:
                case AnnotationType.TAmbientSolidDeg:
                    resultConstant = Result.TAmbient;
                    break;
                case AnnotationType.DepositionVelocity:
                case AnnotationType.DepositionVelocitySolidParticle:
                case AnnotationType.DepositionVelocitySolidBed:
                case AnnotationType.DepositionVelocitySolidDeg:
                    resultConstant = Result.DepositionVelocity;
                    break;
                // NoAnnotation and any value not listed return an empty string instead of
                // throwing, so callers get a result for every enum value.
                case AnnotationType.NoAnnotation:
                default:
                    resultConstant = string.Empty;
                    break;
            }

            return resultConstant;
        }

        /// <summary>
        /// Convert an annotation type to its model item type.
        /// </summary>
        /// <param name="annotationType"> The annotation type.</param>
        /// <returns>Model item type.</returns>
        public static ModelItemType GetModelItemTypeForAnnotationType(AnnotationType annotationType)
        {
            // The suffix alone picks the category: SolidParticle gives DepositionEquipment,
            // SolidBed gives DepositionBed, SolidDeg gives DegradableDepositionEquipment, and no
            // suffix gives BranchNetworkItem. Combined with the previous method, TAmbientSolidDeg
            // becomes the pair (DegradableDepositionEquipment, TAmbient).
            ModelItemType modelItemType;
            switch (annotationType)
            {
                case AnnotationType.FlowRateSolidParticle:
                case AnnotationType.PressureSolidParticle:
                case AnnotationType.PressureDropSolidParticle:
                case AnnotationType.FVFSolidParticle:
                case AnnotationType.SlugFlowHoldupSolidParticle:
                case AnnotationType.TBoundarySolidParticle:
                case AnnotationType.BeggsAndBrillHoldupSolidParticle:
                case AnnotationType.PatternFactorSolidParticle:
                case AnnotationType.SuperficialVelocitySolidParticle:
                case AnnotationType.THydraulicSolidParticle:
                case AnnotationType.TAmbientSolidParticle:
                case AnnotationType.DepositionVelocitySolidParticle:
                    modelItemType = ModelItemType.DepositionEquipment;
                    break;
                case AnnotationType.FlowRateSolidBed:
                case AnnotationType.PressureSolidBed:
                case AnnotationType.PressureDropSolidBed:
                case AnnotationType.FVFSolidBed:
                case AnnotationType.SlugFlowHoldupSolidBed:
                case AnnotationType.TBoundarySolidBed:
                case AnnotationType.BeggsAndBrillHoldupSolidBed:
                case AnnotationType.PatternFactorSolidBed:
                case AnnotationType.SuperficialVelocitySolidBed:
                case AnnotationType.THydraulicSolidBed:
                case AnnotationType.TAmbientSolidBed:
                case AnnotationType.DepositionVelocitySolidBed:
                    modelItemType = ModelItemType.DepositionBed;
                    break;
                case AnnotationType.FlowRateSolidDeg:
                case AnnotationType.PressureSolidDeg:
                case AnnotationType.PressureDropSolidDeg:
                case AnnotationType.FVFSolidDeg:
                case AnnotationType.SlugFlowHoldupSolidDeg:
                case AnnotationType.TBoundarySolidDeg:
                case AnnotationType.BeggsAndBrillHoldupSolidDeg:
                case AnnotationType.PatternFactorSolidDeg:
                case AnnotationType.SuperficialVelocitySolidDeg:
                case AnnotationType.THydraulicSolidDeg:
                case AnnotationType.TAmbientSolidDeg:
                case AnnotationType.DepositionVelocitySolidDeg:
                    modelItemType = ModelItemType.DegradableDepositionEquipment;
                    break;
                case AnnotationType.FlowRate:
                case AnnotationType.Pressure:
                case AnnotationType.PressureDrop:
                case AnnotationType.FVF:
                case AnnotationType.BeggsAndBrillHoldup:
                case AnnotationType.PatternFactor:
                case AnnotationType.SlugFlowHoldup:
                case AnnotationType.SuperficialVelocity:
                case AnnotationType.TBoundary:
                case AnnotationType.THydraulic:
                case AnnotationType.TAmbient:
                case AnnotationType.DepositionVelocity:
                    // BranchNetworkItem works as the shared key, because IsAnnotationTypeVisible
                    // checks it for every equipment as well as the equipment's own type.
                    modelItemType = ModelItemType.BranchNetworkItem;
                    break;
                case AnnotationType.NoAnnotation:
                default:
                    // Unknown is returned for NoAnnotation and any value not listed, matching the
                    // empty constant from GetResultConstantForAnnotationType.
                    modelItemType = ModelItemType.Unknown;
                    break;
            }

            return modelItemType;
        }

        /// <summary>
        /// Update the tables for visible result constants.
        /// </summary>
        /// <param name="visibleResultTypesByEquipType">Dictionary of visible results keyed by equipment type.</param>
        /// <param name="resultConstant"> The result constant. </param>
        /// <param name="modelItemType">The model item type.</param>
        public static void UpdateVisibleResultConstantsTable(Dictionary<ModelItemType, List<string>> visibleResultTypesByEquipType, string resultConstant, ModelItemType modelItemType)
        {
            List<string> resultConstantList;
            // A missing key gets a fresh list. A new list is always empty, so the Contains check
            // fails and the list is then stored, which means a first call for a category always
            // creates its entry.
            if (!visibleResultTypesByEquipType.ContainsKey(modelItemType))
            {
                resultConstantList = new List<string>();
            }
            else
            {
                resultConstantList = visibleResultTypesByEquipType[modelItemType];
            }

            // Duplicates are skipped, so each constant appears at most once per category. Calling
            // twice with (BranchNetworkItem, Pressure) leaves a single entry.
            if (!resultConstantList.Contains(resultConstant))
            {
                resultConstantList.Add(resultConstant);
                // For an existing key this stores the same list instance again. For a new key the
                // indexer is what inserts the list into the dictionary.
                visibleResultTypesByEquipType[modelItemType] = resultConstantList;
            }
        }

        /// <summary>
        /// The table is keyed by the item's own type or by the category that
        /// GetModelItemTypeForAnnotationType gives; every equipment is a branch network item.
        /// </summary>
        public bool IsAnnotationTypeVisible(Equipment equipment, Dictionary<ModelItemType, List<string>> visibleResultTypesByEquipType, string resultConstant)
        {
            // Example: a plain FlowRate annotation is stored under BranchNetworkItem, so FlowRate
            // shows on every equipment. FlowRateSolidBed is stored under DepositionBed, so it only
            // matches equipment whose own type is DepositionBed.
            return new[] { GetType(equipment), ModelItemType.BranchNetworkItem }
                .Any(type => visibleResultTypesByEquipType.TryGetValue(type, out var resultConstants) && resultConstants.Contains(resultConstant));
        }

        /// <summary>
        /// Parse the results for visible annotations.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="currentOperation">The current operation.</param>
        /// <param name="visibleResultTypesByEquipType">Dictionary of visible results keyed by equipment type.</param>
        /// <returns>
        /// Dictionary of all visible annotations.
        /// </returns>
        public Dictionary<DurableId, List<IAnnotationDisplay>> ParseResultsForVisibleAnnotations(ICollection<Result> results, NetworkSimOperation currentOperation, Dictionary<ModelItemType, List<string>> visibleResultTypesByEquipType)
        {
            // prepare the list of annotations fot each equipment
            var resultAnnotations = new Dictionary<DurableId, List<IAnnotationDisplay>>();

            // The visibility check below goes through the instance the service directory returns,
            // not through this object.
            var presentationService = ServiceDirectory.GetService<IPresentationService>();
            // Boundary pairs are queried once per call, filtered by the operation and by whether
            // it uses surface boundary conditions, and then reused for every result.
            var queryCriteria = new BoundaryPairAccessor.QueryCriteria
            {
                Operation = currentOperation,
                IsSurfaceCondition = currentOperation.UseSurfaceBoundaryConditions
            };
            var boundaryPairs = FacadeAccessor.Query<BoundaryPair>(currentOperation.DataSource, queryCriteria);

            // Results with no involved entities are skipped. For the others, only the first entity
            // is used to find the equipment.
            foreach (var result in results.Where(result => result.InvolvedEntities.Any()))
            {
                var associatedEquipment = result.InvolvedEntities.First().Resolve<NamedItem>(currentOperation.DataSource) as Equipment;

                // An entity that does not resolve to Equipment makes the as-cast give null. Such
                // entities, and equipment rejected by IsBoundaryEquipment, get no entry in the
                // returned dictionary.
                if (associatedEquipment == null || !IsBoundaryEquipment(associatedEquipment))
                {
                    continue;
                }

                // The first pair whose BoundaryNode equals the equipment is used. With no pair,
                // the condition falls back to BoundarySpec.conditionNone and hasTemperatureBC is
                // false. A pair whose Temperature is NaN also counts as having no temperature
                // condition.
                var boundaryPair =
                    boundaryPairs.Where(pair => associatedEquipment.Equals(pair.BoundaryNode))
                        .FirstOrDefault();
                var boundaryCondition = boundaryPair != null ? boundaryPair.GetBoundaryCondition() : BoundarySpec.conditionNone;
                var hasTemperatureBC = boundaryPair != null && !double.IsNaN(boundaryPair.Temperature);

                List<IAnnotationDisplay> annotationDisplays;
                // Several results can involve the same equipment, so their annotations build up in
                // one list per DurableId. The list is put in the dictionary before it is filled,
                // so later additions show through the dictionary. Equipment whose items are all
                // filtered out still maps to an empty list.
                if (resultAnnotations.Keys.Contains(associatedEquipment.DurableId))
                {
                    annotationDisplays = resultAnnotations[associatedEquipment.DurableId];
                }
                else
                {
                    annotationDisplays = new List<IAnnotationDisplay>();
                    resultAnnotations.Add(associatedEquipment.DurableId, annotationDisplays);
                }

                // add annotations for all result items of this equipment and for all visible result types
                foreach (var item in result.ResultItems.OfType<ScalarDataItem>())
                {
                    // The scalar item's name serves as the result constant. An item is skipped
                    // unless it is visible for this equipment and has an entry in
                    // ResultMapping.PNSVarMap, which supplies the short name used as the
                    // annotation type.
                    var resultConstant = item.Name;
                    ResultVariableInfo resultVariableInfo;
                    if (
                        !presentationService.IsAnnotationTypeVisible(associatedEquipment, visibleResultTypesByEquipType, resultConstant)
                        || !ResultMapping.PNSVarMap.TryGetValue(resultConstant, out resultVariableInfo)
                    )
                    {
                        continue;
                    }

                    // Values are converted from the invariant system unit of the item's
                    // measurement into the current UI system unit. The unit lookups are repeated
                    // for every item.
                    var unitService = ServiceDirectory.GetService<IUnitServiceSettings>();
                    var measurement = unitService.CurrentCatalog.GetUnitMeasurement(item.ItemValueMeasurement);
                    var currentUnit = unitService.CurrentUISystem.GetUnit(measurement);
                    var systemUnit = unitService.InvariantSystem.GetUnit(measurement);
                    var converter = unitService.CurrentCatalog.GetConverter(measurement, systemUnit, currentUnit);

                    var value = UnitsHelper.Convert(converter, item.DoubleValue);

                    var text = string.Empty;
                    // A NaN value leaves the text empty, but the annotation is still added. A
                    // value of 12.5 gives UnitsHelper.ToString(12.5), a space, and the display
                    // symbol of the current unit.
                    if (!double.IsNaN(value))
                    {
                        text = UnitsHelper.ToString(value) + " " + UnitsHelper.GetDisplaySymbol(currentUnit.Symbol);
                    }

                    var type = resultVariableInfo.ShortName;
                    // The last argument is true when the operation does not use surface boundary
                    // conditions. It lets IsBoundaryVariableApplicable decide whether this short
                    // name is a boundary variable for the pair's condition and temperature flag.
                    bool isBoundary = IsBoundaryVariableApplicable(associatedEquipment, type, boundaryCondition, hasTemperatureBC, !currentOperation.UseSurfaceBoundaryConditions);
                    annotationDisplays.Add(new AnnotationDisplay(resultConstant, type, text, isBoundary));
                }

                // sort result annotations for the equipment
                annotationDisplays.Sort(new AnnotationDisplayComparer());
            }

            return resultAnnotations;
        }

        /// <summary>
        /// Gets the commands.
        /// </summary>
        /// <param name="equipmentList">The equipment guid list.</param>
        /// <param name="commandSpecification">The command specification.</param>
        /// <returns>The command for the specification.</returns>
        public ICollection GetCommands(DurableId[] equipmentList, PresentationCommandSpecification commandSpecification)
        {
            // Create instance to store all commands.
            var commandList = new List<object>();

            // An empty selection returns an empty collection.
            if (equipmentList.Any())
            {
                // A single selection passes true to the per-id overload. Its commands are kept
                // only if the result is an IList<object>; any other result adds nothing.
                if (equipmentList.Length == 1)
                {
                    // Single selection.
                    var equipmentId = equipmentList.First();

                        if (equipmentId != null)
                    {
                        var newCommandSet = this.GetCommands(equipmentId, commandSpecification, true) as IList<object>;
                        if (newCommandSet != null)
                        {
                            commandList.AddRange(newCommandSet);
                        }
                    }
                }
                else
                {
                    // Multiple selections: only the delete command is offered.
                    DurableId selectedEquipmentId = null;
                    // For multiple selections a representative id is picked to build the command
                    // set from. The first choice is the first id whose presentation is not
                    // Summary, WellResults, VirtualUnit, Riser or Interfaces. The fallback is the
                    // first id with a non-Interfaces presentation, and the last resort is the
                    // first id. For example, [Interfaces item, Riser item] picks the Riser item in
                    // the second pass.
                    foreach (DurableId equipmentId in equipmentList)
                    {
                        var presentation = this.GetPresentation(equipmentId);
                        if (presentation != null &&
                            presentation.Type != ModelItemType.Summary &&
                            presentation.Type != ModelItemType.WellResults &&
                            presentation.Type != ModelItemType.VirtualUnit &&
                            presentation.Type != ModelItemType.Riser &&
                            presentation.Type != ModelItemType.Interfaces)
                        {
                            selectedEquipmentId = equipmentId;
                            break;
                        }
                    }

                    if (selectedEquipmentId == null)
                    {
                        foreach (DurableId id in equipmentList)
                        {
                            var presentation = this.GetPresentation(id);
                            if (presentation != null && presentation.Type != ModelItemType.Interfaces)
                            {
                                selectedEquipmentId = id;
                                break;
                            }
                        }
                    }

                    if (selectedEquipmentId == null)
                    {
                        selectedEquipmentId = equipmentList.First();
                    }

                    if (selectedEquipmentId != null)
                    {
                        // The representative's commands are built with false as the third
                        // argument, unlike the single-selection path.
                        var newCommandSet = this.GetCommands(selectedEquipmentId, commandSpecification, false) as IList<object>;
                        foreach (var cmd in newCommandSet)
                        {
                            var cmdMenuItem = cmd as MenuItem;
                            // Only the menu item named mCmdDeleteSelected with a non-null Tag is
                            // kept. Its CommandParameter is replaced by the whole selection array,
                            // so the delete acts on every selected id, not just the
                            // representative. All other commands are dropped.
                            if (cmdMenuItem != null && cmdMenuItem.Tag != null && cmdMenuItem.Name == "mCmdDeleteSelected")
                            {
                                cmdMenuItem.CommandParameter = equipmentList;
                                commandList.Add(cmd);
                            }
                        }
                    }
                }
            }

            // Return the complete command collection.
            return commandList;
        }

        /// <summary>
        /// Registers the command.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="command">The command.</param>
        /// <param name="image">The image.</param>
        /// <param name="subMenu">The sub menu.</param>
        /// <param name="types">The types.</param>
        /// <param name="section">The section.</param>
        public void RegisterCommand(string name, ICommand command, ImageSource image, string subMenu, ModelItemType[] types, int section = -1)
        {
            // The fixed name is wrapped in a lambda so the deferred overload can be used.
            // modelItemType keeps its default of Unknown.
            this.RegisterCommand(() => name, command, image, subMenu, types, section);
        }

        /// <summary>
        /// Unregisters the command.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="submenu">The submenu.</param>
        /// <param name="type">The type.</param>
        public void UnRegisterCommand(string name, string submenu, ModelItemType type)
        {
            // Every descriptor that matches type, name and submenu is removed, so repeated
            // registrations disappear together. If nothing matches, the list is unchanged. Other
            // types registered by the same RegisterCommand call stay in place.
            this.commandDescriptors.RemoveAll(x => x.SupportedType.Equals(type) && x.Name.Equals(name) && x.SubMenu.Equals(submenu));
        }

        /// <summary>
        /// Registers the commands specific to a class derived from NetworkItem.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="command">The command.</param>
        /// <param name="image">The image.</param>
        /// <param name="subMenu">The sub menu.</param>
        /// <param name="types">The types.</param>
        /// <param name="modelItemType">Type of model item for commands that are specific to derived classes of a type, e.g., Flowlines, risers, gas lifts.</param>
        public void RegisterCommand(string name, ICommand command, ImageSource image, string subMenu, ModelItemType[] types, ModelItemType modelItemType)
        {
            // Section is fixed at -1 so the specific modelItemType can be passed positionally to
            // the deferred overload.
            this.RegisterCommand(() => name, command, image, subMenu, types, -1, modelItemType);
        }

        /// <summary>
        /// Registers the deferred command.
        /// </summary>
        /// <param name="name">The name needs to be a delegate since the localized string is not set at this point</param>
        /// <param name="command">The command.</param>
        /// <param name="image">The image.</param>
        /// <param name="subMenu">The sub menu.</param>
        /// <param name="types">The types.</param>
        /// <param name="section">The section.</param>
        /// <param name="modelItemType">Type of the model item.</param>
        public void RegisterCommand(Func<string> name, ICommand command, ImageSource image, string subMenu, ModelItemType[] types, int section = -1, ModelItemType modelItemType = ModelItemType.Unknown)
        {
            // One descriptor is added per supported type. All of them share the same name
            // delegate, command and image, and no duplicate check is made. Registering with three
            // types adds three entries, and an empty array adds none.
            foreach (var type in types)
            {
                // The name delegate is stored, not called, so the display string can be resolved
                // after localization is ready.
                var lazyCommand = new PresentationCommand(
                    type,
                    name,
                    subMenu,
                    command,
                    image,
                    section,
                    modelItemType);
                this.commandDescriptors.Add(lazyCommand);
            }
        }

        /// <summary>
        /// Gives the equipment's own ModelItemType key through ModelTypeExtensions.
        /// IsAnnotationTypeVisible uses it next to BranchNetworkItem.
        /// </summary>
        public static ModelItemType GetType(ModelItem item)
        {
            return ModelTypeExtensions.GetType(item);
        }

        #endregion
    }
}
