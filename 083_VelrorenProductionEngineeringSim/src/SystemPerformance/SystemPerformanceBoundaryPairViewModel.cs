/*
 * Wraps a BoundaryPair as an editable view model for one boundary row in system performance. It
 * exposes pressure, temperature, flow direction, fluid name and the flags that decide which of
 * these are required, enabled or read-only. Writes to the pair go through a transaction on
 * DataSource. The base defaults tie most requirements to DataSource.IsActive, and derived classes
 * override the virtual members and the empty change handlers to fit each equipment type. For
 * validation, TriggerValidateProperty raises PropertyChanged for every name in a static set, so
 * bindings re-read their values and errors, and GetPropertyError looks those errors up in
 * propertyErrors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.Controls;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Simulation.SystemPerformance {
    public class SystemPerformanceBoundaryPairViewModel : RateRatioViewModel {
        protected string equipmentTypeName;
        protected WellString wellString;
        protected string displayName;
        /// <summary>
        /// Static, so one set is shared by every instance of every subclass. It is filled once and
        /// drives TriggerValidateProperty.
        /// </summary>
        private static readonly HashSet<string> _viewProperties = new HashSet<string>();
        private static readonly Dictionary<string, string> _viewModelPropertyMap = new Dictionary<string,string>{
            {"GLR", "GasRatio"},
            {"GOR", "GasRatio"},
            {"LGR", "GasRatio"},
            {"OGR", "GasRatio"},
            {"WaterCut", "WaterRatio"},
            {"WGR", "WaterRatio"},
            {"GWR", "WaterRatio"}
        };

        /// <summary>
        /// Returns early once the set has any entry. The first instance built supplies its
        /// PropertyNames plus the six view-level names, and later instances add nothing, even if
        /// their PropertyNames differ.
        /// </summary>
        private void PopulateViewModelProperties() {
            if (_viewProperties.Any()) {
                return;
            }

            foreach (var pn in PropertyNames) {
                _viewProperties.Add(pn);
            }

            _viewProperties.Add("Pressure");
            _viewProperties.Add("Temperature");
            _viewProperties.Add("GasRatio");
            _viewProperties.Add("WaterRatio");
            _viewProperties.Add("FlowRate");
            _viewProperties.Add("BCFluidName");
        }

        /// <summary>
        /// Matches an issue only when it belongs to this instance's DataSource and names a property
        /// in the shared set.
        /// </summary>
        private bool IsViewPropertyIssue(ValidationIssue x) => x.PropertyOwner == DataSource && _viewProperties.Contains(x.Property);

        /// <summary>
        /// Composite view models are populated before the shared property set is filled. WellHead
        /// is set only when the pair's operation is a SystemPerformanceOperation; otherwise it
        /// stays null for any subclass that reads it.
        /// </summary>
        protected SystemPerformanceBoundaryPairViewModel(SystemPerformanceEquipmentEnumType equipmentType, BoundaryPair dataSource) : base(dataSource) {
            EquipmentType = equipmentType;
            var vmFactory = ServiceDirectory.GetService<IPropertyViewModelFactory>();
            PopulateCompositeViewModels(vmFactory);
            PopulateViewModelProperties();
            // Default label from the enum's display value; the perforation subclass replaces it
            // with the completion label.
            equipmentTypeName = new EnumResource(equipmentType, false).DisplayValue;
            // Starts as the pair's own name; subclasses may overwrite it with the boundary node's
            // name.
            displayName = DataSource.Name;
            var systemPerformanceOperation = DataSource.Operation as SystemPerformanceOperation;
            if (systemPerformanceOperation != null)
                WellHead = systemPerformanceOperation.WellHead;
        }

        public virtual void OnBoreholeChanged(object sender, DomainObjectChangeEventArgs e) { }

        public virtual void OnWellStringChanged(object sender, DomainObjectChangeEventArgs e) { }

        public virtual void OnDownholeEquipmentChanged(object sender, DomainObjectChangeEventArgs e) { }

        public void InvokePropertyChanged(string propertyName) {
            OnPropertyChanged(propertyName);
        }

        public SystemPerformanceEquipmentEnumType EquipmentType { get; }

        public string EquipmentTypeName {
            get { return equipmentTypeName; }
        }

        public FlowDirectionType FlowDirectionType {
            get { return DataSource.FlowDirectionType; }
            // The assignment runs inside TransactionHelper.InsideTransaction on DataSource. This
            // setter raises no PropertyChanged itself; callers rely on OnFlowDirectionChanged for
            // that.
            set { TransactionHelper.InsideTransaction(DataSource, transaction => DataSource.FlowDirectionType = value); }
        }

        public virtual bool IsFlowDirectionTypeEnabled {
            get { return true; }
        }

        public bool IsFlowDirectionTypeReadOnly {
            // Read-only when the sequence has zero or one entries. With the base two-value list
            // this is false.
            get { return PossibleDirectionTypes.Count() <= 1; }
        }

        public virtual IEnumerable<FlowDirectionType> PossibleDirectionTypes {
            get {
                yield return FlowDirectionType.Production;
                yield return FlowDirectionType.Injection;
            }
        }

        public string DisplayName {
            get { return displayName; }
        }

        public virtual bool IsTemperatureRequired {
            get { return DataSource.IsActive; }
        }

        /// <summary>
        /// Plain flag with no change notification. IsFlowRateRequired checks it before anything
        /// else.
        /// </summary>
        public bool NeverAllowFlowRate {
            get; set;
        }

        public bool IsPhaseRatiosReadOnly {
            get { return false; }
        }

        public bool IsFluidEnabled {
            get { return DataSource.IsActive; }
        }

        public virtual bool IsTemperatureEnabled {
            // With the base defaults this reduces to DataSource.IsActive, because
            // IsTemperatureReadOnly is false.
            get { return IsTemperatureRequired && !IsTemperatureReadOnly; }
        }

        public virtual bool IsPhaseRatiosEnabled {
            get { return true; }
        }

        public virtual bool IsTemperatureReadOnly {
            get { return false; }
        }

        /// <summary>
        /// Returns null when the boundary node is not an IFluidSource or when no fluid is
        /// associated with it for the operation's model.
        /// </summary>
        public virtual string BCFluidName {
            get {
                var fluidSource = DataSource.BoundaryNode as IFluidSource;
                if (fluidSource == null) { return null; }

                var model = DataSource.Operation.Model;
                var fluid = fluidSource.GetAssociatedFluid(model);
                return fluid?.Name;
            }
        }

        /// <summary>
        /// Checks run in order and the first match returns false. For example, an active pair in a
        /// multilayer well with NeverAllowFlowRate false fails the third check, so flow rate is not
        /// required.
        /// </summary>
        public virtual bool IsFlowRateRequired {
            get {
                if (NeverAllowFlowRate)
                    return false;
                if (!DataSource.IsActive) { return false; }
                if (IsCompletionInMultiLayerWell) { return false; }

                return true;
            }
        }

        public virtual bool IsPressureRequired {
            get { return DataSource.IsActive; }
        }

        /// <summary>
        /// The setter notifies the two properties derived from this flag, but not the flag itself,
        /// and it notifies even when the value is unchanged.
        /// </summary>
        public bool IsCompletionInMultiLayerWell
        {
            get { return isCompletionInMultiLayerWell; }
            set
            {
                isCompletionInMultiLayerWell = value;
                OnPropertyChanged("PressureFlowrateRequirement");
                OnPropertyChanged("IsFlowRateRequired");
            }
        }

        /// <summary>
        /// In the base class only an active multilayer completion requires pressure; every other
        /// case requires nothing. Subclasses override this to return the other enum cases.
        /// </summary>
        public virtual PressureFlowrateRequirement PressureFlowrateRequirement {
            get {
                if (!DataSource.IsActive) { return PressureFlowrateRequirement.RequireNone; }

                if (IsCompletionInMultiLayerWell) { return PressureFlowrateRequirement.RequirePressure; }

                return PressureFlowrateRequirement.RequireNone;
            }
        }

        /// <summary>
        /// A NaN Pressure counts as unset. For example, under RequirePressureOrFlowrate with
        /// Pressure NaN and a specified FlowRate, the result is true. RequireNone and any unlisted
        /// case count as met.
        /// </summary>
        public bool IsPressureFlowrateRequirementMet {
            get {
                switch (PressureFlowrateRequirement) {
                    case PressureFlowrateRequirement.RequirePressure:
                        return !double.IsNaN(DataSource.Pressure);
                    case PressureFlowrateRequirement.RequireFlowrate:
                        return FlowRate.ValueIsSpecified();
                    case PressureFlowrateRequirement.RequirePressureOrFlowrate:
                        return !double.IsNaN(DataSource.Pressure) || FlowRate.ValueIsSpecified();
                    case PressureFlowrateRequirement.RequirePressureOrFlowrateOrPQTable:
                        return !double.IsNaN(DataSource.Pressure) || FlowRate.ValueIsSpecified() || DataSource.UsePQCurve;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Follows the same requirement cases as IsPressureFlowrateRequirementMet; RequireNone
        /// gives an empty string.
        /// </summary>
        public string PressureFlowrateRequirementReason {
            get {
                switch (PressureFlowrateRequirement) {
                    case PressureFlowrateRequirement.RequirePressure:
                        return CoreStrings.MultilayerCompletionsRequirePressureMessage;
                    case PressureFlowrateRequirement.RequireFlowrate:
                        return CoreStrings.InjectorsRequireFlowrateMessage;
                    case PressureFlowrateRequirement.RequirePressureOrFlowrate:
                        return CoreStrings.CompletionsRequirePressureOrFlowrateMessage;
                    case PressureFlowrateRequirement.RequirePressureOrFlowrateOrPQTable:
                        return CoreStrings.SourcesRequirePressureOrFlowrateOrPQTableMessage;
                    default:
                        return "";
                }
            }
        }

        public virtual bool IsPressureReadOnly {
            get { return false; }
        }

        public bool IsPressureEnabled {
            get { return IsPressureRequired && !IsPressureReadOnly; }
        }

        /// <summary>
        /// Set only in the constructor, from the SystemPerformanceOperation's well head.
        /// </summary>
        protected WellHead WellHead {
            get; private set;
        }

        bool isCompletionInMultiLayerWell;

        protected override void TriggerValidateProperty() {
            foreach (var propertyName in _viewProperties) {
                OnPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// An empty string means no error, whether the dictionary is empty or simply lacks the
        /// name.
        /// </summary>
        protected override string GetPropertyError(string propertyName) {
            if (!propertyErrors.Any()) { return string.Empty; }

            if (!propertyErrors.ContainsKey(propertyName)) { return string.Empty; }

            var errorMessage = propertyErrors[propertyName];
            return errorMessage;
        }

        /// <summary>
        /// Only raises notifications; it neither recomputes PossibleDirectionTypes nor changes
        /// FlowDirectionType, so callers must refresh those first.
        /// </summary>
        protected void OnFlowDirectionChanged() {
            // Invoke property changes so that UI is updated with correct enablement/selections
            OnPropertyChanged("IsFlowDirectionTypeEnabled");
            OnPropertyChanged("FlowDirectionType");
            OnPropertyChanged("PossibleDirectionTypes");
            OnPropertyChanged("IsFlowDirectionTypeReadOnly");
            OnPropertyChanged("IsPhaseRatiosEnabled");
        }
    }
}
