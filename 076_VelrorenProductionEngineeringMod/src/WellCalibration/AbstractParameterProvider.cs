/*
 * Builds and holds the list of well calibration parameter properties for one calibration
 * operation, and answers lookups over that list. Construction creates a fluid ratios provider from
 * the operation's model and fills the list once: first the general parameters a subclass supplies,
 * then equipment-specific parameters attached to each matching item on the operation's well head.
 * Subclasses decide which parameters exist and how the model is updated, and
 * SyncModelWithParameters resets the fluid ratios provider before handing off to that update.
 * Validation rules are found in two steps: parameter key to property, then property key back to
 * its wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.Fluid;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public abstract class AbstractParameterProvider : IParameterProvider
    {
        /// <summary>
        /// Equipments that can take parameters
        /// </summary>
        public enum EquipmentType
        {
            InletOutlet,
            Well,
            Gauge,
            ESP,
            PCP,
            Completion,
            GL_FixedInjectionPort,
            GL_InjectionValveSystem,
            Source,
            Choke
        }

        /// <summary>
        /// Set first in the constructor because the fluid ratios provider is built from this
        /// operation's model.
        /// </summary>
        readonly WellCalibrationOperation operation;

        private readonly IWellCalibrationFluidRatiosProvider wellCalibrationFluidRatiosProvider;
        /// <summary>
        /// Filled once by PopulateParameters and only exposed through copies, so callers cannot
        /// change it.
        /// </summary>
        private readonly List<WellCalibrationParameterProperty> parameterProperties = new List<WellCalibrationParameterProperty>();

        /// <summary>
        /// Gets the operation associated with this parameter provider
        /// </summary>
        protected WellCalibrationOperation Operation { get { return operation; } }

        protected IWellCalibrationFluidRatiosProvider WellCalibrationFluidRatiosProvider => wellCalibrationFluidRatiosProvider;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="operation"></param>
        protected AbstractParameterProvider(WellCalibrationOperation operation)
        {
            // Order matters: the fluid ratios provider needs Operation.Model, and
            // PopulateParameters needs the fluid ratios provider. The abstract parameter methods
            // run here, before a subclass constructor body, so overrides may rely only on
            // Operation and on their own field initializers.
            this.operation = operation;
            wellCalibrationFluidRatiosProvider = new WellCalibrationFluidRatiosProvider(this.Operation.Model);
            PopulateParameters();
        }

        /// <summary>
        /// Updates the model according to properties values
        /// </summary>
        public void SyncModelWithParameters()
        {
            // Reset comes before SyncChildren, so a subclass update works from a fresh fluid
            // ratios state.
            WellCalibrationFluidRatiosProvider.Reset();
            SyncChildren();
        }

        public void PopulateParameters()
        {
            // The guard makes repeated calls add nothing. If the first run produced no properties
            // at all, a later call will try again.
            if (this.parameterProperties.Any()) return;
            WellCalibrationFluidRatiosProvider.Reset();
            foreach (var parameterWrapper in this.ParametersToBeCreated())
            {
                // General parameters get no equipment and are not flagged as part of several
                // properties. They are added without the IsValid check used for equipment
                // properties.
                Add(parameterWrapper);
            }
            var forEquipment = EquipmentSpecificParametersToBeCreated();

            foreach (var equipmentType in forEquipment.Keys)
            {
                IEnumerable<ParameterWrapper> parameterWrappers;
                // The key comes from Keys, so this lookup always finds its value.
                forEquipment.TryGetValue(equipmentType, out parameterWrappers);
                PopulateParametersForEquipmentType(equipmentType, parameterWrappers);
            }
        }

        private void Add(ParameterWrapper parameterWrapper)
        {
            this.parameterProperties.Add(
                WellCalibrationParameterProperty.NewInstance(
                    parameterWrapper,
                    WellCalibrationFluidRatiosProvider,
                    null,
                    false));
        }

        /// <summary>
        /// Adds a parameter provider for all equipments of a certain type
        /// </summary>
        /// <param name="equipmentType"></param>
        /// <param name="parameterWrappers"></param>
        public void PopulateParametersForEquipmentType(EquipmentType equipmentType, IEnumerable<ParameterWrapper> parameterWrappers)
        {
            var wellHead = this.Operation.WellHead;
            // Without a well head, no equipment-specific property is created for any type.
            if (wellHead == null) return;
            var targetItems = new List<NamedItem>();

            switch (equipmentType)
            {
                case EquipmentType.InletOutlet:
                    // Inlet/outlet parameters attach to the well head itself, but only when the
                    // branch start or end differs from the well head.
                    if (this.Operation.IsBranchStartOrEndDifferentFromWellHead)
                    {
                        targetItems.Add(wellHead);
                    }
                    break;
                case EquipmentType.Choke:
                    if (this.Operation.IsBranchStartOrEndDifferentFromWellHead)
                    {
                        var closestChoke = Operation.ClosestChokeToWellHead();
                        if (closestChoke != null)
                        {
                                targetItems.Add(closestChoke); 
                        }
                    }
                    break;
                // Well parameters are added like general ones, with no equipment. The early return
                // skips the IsValid filter below.
                case EquipmentType.Well:
                    foreach (var parameterWrapper in parameterWrappers)
                    {
                        Add(parameterWrapper);
                    }
                    return;
                case EquipmentType.Gauge:
                    // Gauge parameters are left out when the well has a single ESP or PCP.
                    // Otherwise they are added without equipment, like Well.
                    if (wellHead.SingleEsp != null || wellHead.SinglePcp != null)
                        return;

                    foreach (var parameterWrapper in parameterWrappers)
                    {
                        Add(parameterWrapper);
                    }
                    return;
                case EquipmentType.Source:
                    if (wellHead.IsInjection && wellHead.WellStreamOutlet != null)
                    {
                        targetItems.Add(wellHead.WellStreamOutlet);
                    }
                    break;
                case EquipmentType.ESP:
                    if (wellHead.ValidArtificialLiftSetupForWellCalibration() && wellHead.SingleEsp != null)
                    {
                        targetItems.Add(wellHead.SingleEsp);
                    }
                    break;
                case EquipmentType.PCP:
                    if (wellHead.ValidArtificialLiftSetupForWellCalibration() && wellHead.SinglePcp != null)
                    {
                        targetItems.Add(wellHead.SinglePcp);
                    }
                    break;
                case EquipmentType.Completion:
                    // Every active perforation becomes a target, so a well with several active
                    // perforations gets one property per perforation for each wrapper.
                    var activePerforations = wellHead.AllEquipments<Perforation>().Where(p => p.IsActive).ToList();
                    targetItems.AddRange(activePerforations);
                    break;
                case EquipmentType.GL_FixedInjectionPort:
                    if (wellHead.ValidArtificialLiftSetupForWellCalibration() && !wellHead.UseGasliftValve && wellHead.SinglePort != null && wellHead.SinglePort.GasLiftType == GasLiftType.InjectionGasRate)
                    {
                        targetItems.Add(wellHead.SinglePort);
                    }
                    break;
                case EquipmentType.GL_InjectionValveSystem:
                    // The valve-system parameters attach to the well head, and only when at least
                    // one gas lift injection is active.
                    if (wellHead.ValidArtificialLiftSetupForWellCalibration() && wellHead.UseGasliftValve)
                    {
                        if(wellHead.AllEquipments<GasLiftInjection>().Any(injection => injection.IsActive))
                            targetItems.Add(wellHead);
                    }
                    break;
                default:
                    // Any enum value without a case here, such as a cast integer, throws rather
                    // than being ignored.
                    throw new ArgumentOutOfRangeException(nameof(equipmentType), equipmentType, null);
            }

            AddPropertiesForEquipmentType(parameterWrappers.ToList(), targetItems);
        }

        /// <summary>
        /// Crosses every target item with every wrapper. Example: 3 active perforations and 2
        /// wrappers give 6 candidate properties, each flagged as part of several. With 1
        /// perforation the same wrappers give 2 unflagged candidates, and an empty target list adds
        /// nothing. Only candidates that pass IsValid are kept.
        /// </summary>
        private void AddPropertiesForEquipmentType(List<ParameterWrapper> parameterWrappers, List<NamedItem> equipmentIds)
        {
            // Consider the indication added in case of multiple equipments
            var partOfMultipleProperties = equipmentIds.Count > 1;

            foreach (var equipment in equipmentIds)
            {
                foreach (var parameterWrapper in parameterWrappers)
                {
                    var property = WellCalibrationParameterProperty.NewInstance(parameterWrapper, WellCalibrationFluidRatiosProvider, equipment, partOfMultipleProperties);
                    if (property.IsValid())
                    {
                        parameterProperties.Add(property);
                    }
                }
            }
        }

        #region abstract methods

        /// <summary>
        /// Updates the model according to the provided Well Calibration properties
        /// Implementations must delete orphan children, create missing children
        /// Some well calibration properties may only "declared" i.e. not linked to a model item
        /// Only "linked" properties are stored in the model
        /// </summary>
        public abstract void SyncChildren();

        /// <summary>
        /// The parameters that are applicable to every well
        /// </summary>
        public abstract IEnumerable<ParameterWrapper> ParametersToBeCreated();


        /// <summary>
        /// Parameters which are only applicable to certain types of equipment
        /// </summary>
        public abstract IDictionary<EquipmentType, IEnumerable<ParameterWrapper>> EquipmentSpecificParametersToBeCreated();

        /// <summary>
        /// Identify parameterKeys corresponding to parameter not applicable on Well
        /// </summary>
        public abstract IEnumerable<string> GetNotApplicablePropertyKeysBasedOnFluidType();

        #endregion

        #region Computed parameter properties

        public List<WellCalibrationParameterProperty> AllParameters()
        {
            // Returns a copy, so callers can add or remove entries without touching the provider's
            // list.
            return new List<WellCalibrationParameterProperty>(parameterProperties);
        }

        public List<WellCalibrationParameterProperty> ApplicableParameters()
        {
            var parameterProperties = new List<WellCalibrationParameterProperty>(this.parameterProperties);
            // The excluded keys are matched against PropertyKey, not ParameterKey. They are
            // fetched again on each call.
            var toBeRemovedKeys = GetNotApplicablePropertyKeysBasedOnFluidType();
            return parameterProperties.Where(p => !toBeRemovedKeys.Contains(p.PropertyKey)).ToList();
        }

        protected List<string> AllParameterKeys()
        {
            // These ParameterKey values are what orphan deletion and the subclass update compare
            // model items against.
            return AllParameters().Select(property => property.ParameterKey).ToList();
        }

        [CanBeNull]
        public WellCalibrationParameterProperty GetParameterPropertyFromKey(string key)
        {
            // The first property with a matching ParameterKey wins. A missing key is only logged,
            // and null is returned.
            var parameterProperty = AllParameters().FirstOrDefault(property => property.ParameterKey == key);
            if (parameterProperty == null)
            {
                NuLogger.Info($"Etapro database issue: cannot find parameter {key} in parameters list");
            }
            return parameterProperty;
        }

        /// <summary>
        /// Get the <see cref="ValidationRule"/> for the provided <see cref="IObjectWithParameterKey"/>
        /// </summary>
        /// <param name="objectWithParameterKey">the equipment id and parameter key will be used to identify the wrapper</param>
        /// <returns></returns>
        public ValidationRule GetValidationRule(IObjectWithParameterKey objectWithParameterKey)
        {
            var parameterProperty = GetParameterPropertyFromKey(objectWithParameterKey.ParameterKey);
            if (parameterProperty == null)
            {
                // An unknown parameter key gives null here, but a known property whose property
                // key has no wrapper throws below.
                return null; 
            }
            var propertyKey = parameterProperty.PropertyKey;
            return GetValidationRuleFromKey(propertyKey);
        }

        private ValidationRule GetValidationRuleFromKey(string propertyKey)
        {
            // Searches every wrapper the subclass declares, including ones whose equipment is
            // absent and so have no property. The first wrapper with the key supplies the rule.
            var wrapper = AllParameterWrappers().FirstOrDefault(p => p.PropertyKey == propertyKey);
            if (wrapper == null)
            {
                throw new ArgumentException("No parameter found for property key : " + propertyKey);
            }
            return wrapper.Rule;
        }
        #endregion

        #region helper methods

        /// <summary>
        /// Removes model children whose ParameterKey matches no current property.
        /// </summary>
        protected void DeleteOrphansFromChildrenList<T>(IEnumerable<T> children) where T : ModelItem, IObjectWithParameterKey
        {
            var allParameterKeys = AllParameterKeys();
            var deleteList = new List<ModelItem>();
            // The filtered children are copied into a list before DeleteAll runs, so deleting does
            // not disturb enumeration of a live child collection passed in.
            deleteList.AddRange(children.Where(factor => !allParameterKeys.Contains(factor.ParameterKey)));
            FacadeAccessor.DeleteAll(deleteList);
        }

        public IEnumerable<ParameterWrapper> AllParameterWrappers()
        {
            // Calls both abstract methods again on each use, so the result reflects whatever the
            // subclass returns at that moment.
            var all = ParametersToBeCreated().ToList();
            foreach (var parameterWrapper in EquipmentSpecificParametersToBeCreated().Values)
            {
                all.AddRange(parameterWrapper);
            }
            return all;
        }
        #endregion
    }
}
