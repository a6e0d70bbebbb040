/*
 * Presents the flow-correlation settings of one item (a well head, a flowline, or the model's
 * default correlation when the item is null) as bindable single-phase, horizontal and vertical
 * child view models plus a swap angle. The constructor stores a provider that resolves the active
 * FlowCorrelation for the item and then calls UpdateCorrelation, which rebuilds the three children
 * and rewires their subscriptions whenever that resolved correlation changes. Edits to a child or
 * to the swap angle queue the item, or the whole model for the default row, for validation.
 * GetPropertyError maps dotted view property paths to the domain object and property the
 * validation service checks. Toggling the override writes UseDefaultCorrelation inside a
 * transaction.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using FlowCorrelation = Velroren.Production.Engineering.Model.StandardDomain.FlowCorrelation;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using UnitMeasurementAttribute = Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
    /// <summary>
    /// T is the concrete item type the children are built with, while the base is typed on
    /// NamedItem, so DataSource is cast back to T when the provider is invoked.
    /// </summary>
    public class FlowCorrelationViewModel<T> : DomainObjectViewModel<NamedItem> where T : NamedItem
    {
        /// <summary>
        /// The model must not be null, but the item may be: a null item makes this the row for the
        /// model's default correlation.
        /// </summary>
        public FlowCorrelationViewModel(T item, Model.StandardDomain.Model model) : base(item)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            if (item != null)
            {
                // DataSource_Changed only reacts to "OverrideCorrelation" changes on the item.
                RegisterSubscription(new DomainObjectChangedSubscription(item, DataSource_Changed));
            }

            // The lambda captures the model argument, so the provider can return
            // model.DefaultFlowCorrelation when it is called with a null item.
            _activeFlowCorrelationOptionsProvider = (x => GetActiveFlowCorrelation(x, model));

            var overridable = item as IFlowCorrelationOverridable;
            if (overridable != null)
            {
                // Watches the item's override correlation for SwapAngle and IsActive changes; see
                // OverrideCorrelation_Changed.
                RegisterSubscription(new DomainObjectChangedSubscription(overridable.OverrideCorrelation, OverrideCorrelation_Changed));
            }

            _model = model;
            // IsDefault is true only when the view model was built without an item.
            IsDefault = item == null;
            // Runs last because it invokes the provider assigned above and fills the three child
            // properties for the first time.
            UpdateCorrelation();
        }

        public string Name
        {
            get
            {
                if (DataSource != null)
                {
                    return DataSource.Name;
                }

                // When no name, return Default
                return CoreStrings.Default;
            }
        }

        public string EquipmentType
        {
            get
            {
                // The default row has no item and is labelled as a well head; Wellbore gets its
                // own string instead of the enum display value.
                var type = (DataSource == null) ? EquipmentDataType.WellHead : DataSource.GetEquipmentDataType();

                if (type == EquipmentDataType.Wellbore)
                {
                    return CoreStrings.Wellbore;
                }

                return new EnumResource(type).DisplayValue;
            }
        }

        /// <summary>
        /// The three children are replaced, not mutated, when the active correlation changes, and
        /// UpdateCorrelation raises change notifications for each property so bindings pick up the
        /// new instances.
        /// </summary>
        public SinglePhaseFlowCorrelationViewModel<T> SinglePhaseFlowCorrelation { get; private set; }

        public MultiPhaseFlowCorrelationViewModel<T> HorizontalFlowCorrelation { get; private set; }

        public MultiPhaseFlowCorrelationViewModel<T> VerticalFlowCorrelation { get; private set; }

        public bool IsDefault { get; private set; }

        /// <summary>
        /// With no active correlation the getter returns the same constant that DefaultValue
        /// declares.
        /// </summary>
        [UnitMeasurement("Plane_Angle")]
        [DefaultValue(0.78539816339744828)]
        public double Swap_Angle
        {
            get
            {
                return _activeCorrelation == null
                    ? 0.78539816339744828
                    : _activeCorrelation.SwapAngle;
            }
            // The value is stored through SetChildValue only when it differs beyond
            // DataHelper.AlmostEqual, and only then is the item queued for validation.
            set
            {
                if (!DataHelper.AlmostEqual(_activeCorrelation.SwapAngle, value))
                {
                    SetChildValue(
                        _activeCorrelation,
                        "SwapAngle",
                        () => { _activeCorrelation.SwapAngle = value; });

                    ValidateItem();
                }

                // Raised even when the value was treated as equal, so bound controls re-read the
                // stored angle.
                OnPropertyChanged(() => Swap_Angle);
            }
        }

        public bool IsEnabled
        {
            // Only the default row and items whose correlation is overridden are editable.
            get { return IsDefault || FlowCorrelationIsOveridden; }
        }

        /// <summary>
        /// True only for an editable row whose single-phase correlation is one of five names,
        /// compared case-insensitively; for example "weymouth" enables the factor, while any other
        /// name or a null child gives false.
        /// </summary>
        public bool IsSPFactorEnabled
        {
            get
            {
                if (IsDefault || FlowCorrelationIsOveridden)
                {
                    if (SinglePhaseFlowCorrelation != null)
                    {
                        if (string.Compare(SinglePhaseFlowCorrelation.Correlation, "AGA", StringComparison.OrdinalIgnoreCase) == 0
                            || string.Compare(SinglePhaseFlowCorrelation.Correlation, "Panhandle 'A'", StringComparison.OrdinalIgnoreCase) == 0
                            || string.Compare(SinglePhaseFlowCorrelation.Correlation, "Panhandle 'B'", StringComparison.OrdinalIgnoreCase) == 0
                            || string.Compare(SinglePhaseFlowCorrelation.Correlation, "Hazen - Williams", StringComparison.OrdinalIgnoreCase) == 0
                            || string.Compare(SinglePhaseFlowCorrelation.Correlation, "Weymouth", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Inverts UseDefaultCorrelation for a WellHead or Flowline; any other item type and the
        /// default row report false.
        /// </summary>
        public bool FlowCorrelationIsOveridden
        {
            get
            {
                var wH = DataSource as WellHead;
                if (wH != null)
                {
                    return !wH.UseDefaultCorrelation;
                }

                var flowline = DataSource as Flowline;
                if (flowline != null)
                {
                    return !flowline.UseDefaultCorrelation;
                }

                return false;
            }

            // A write happens only when UseDefaultCorrelation equals the new value, i.e. when the
            // state actually changes: setting true while UseDefaultCorrelation is true stores
            // false, and setting true while it is already false does nothing.
            set
            {
                WellHead wH = DataSource as WellHead;
                if (wH != null)
                {
                    if (wH.UseDefaultCorrelation == value)
                    {
                        using (var nuTran = Model.Infrastructure.Data.NuDataManager.NewTransaction())
                        {
                            // The item is locked in the transaction before it is written, and the
                            // change is committed before the dependent refresh below.
                            nuTran.Lock(wH);
                            wH.UseDefaultCorrelation = !value;
                            nuTran.Commit();
                        }

                        // Switching between default and override can change which FlowCorrelation
                        // is active, so the children are rebuilt before the dependent properties
                        // are announced.
                        UpdateCorrelation();
                        OnPropertyChanged("FlowCorrelationIsOveridden");
                        OnPropertyChanged("IsSPFactorEnabled");
                        OnPropertyChanged("IsEnabled");
                    }
                }
                else
                {
                    // Same sequence as the well head branch, applied to a flowline; other item
                    // types are ignored.
                    var flowline = DataSource as Flowline;
                    if (flowline != null && flowline.UseDefaultCorrelation == value)
                    {
                        using (var nuTran2 = NuDataManager.NewTransaction())
                        {
                            nuTran2.Lock(flowline);
                            flowline.UseDefaultCorrelation = !value;
                            nuTran2.Commit();
                        }

                        UpdateCorrelation();
                        OnPropertyChanged("FlowCorrelationIsOveridden");
                        OnPropertyChanged("IsSPFactorEnabled");
                        OnPropertyChanged("IsEnabled");
                    }
                }
            }
        }

        /// <summary>
        /// Drops the reference to the active correlation before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _activeCorrelation = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns an empty string when there is nothing to validate or no issue is found;
        /// otherwise it returns the message of the issue raised for the mapped domain property.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            // The validation service is looked up lazily on first use and reused afterwards.
            if (validationService == null)
            {
                validationService = ServiceDirectory.GetService<IValidationService>();
            }

            ValidationIssue issue = null;
            ModelItem data = null;
            string valueProperty = null;

            // For the swap angle, the default row validates the model's default correlation and an
            // overridden item validates its active correlation; a non-overridden item leaves data
            // null, so no error is shown.
            if (propertyName.Equals("Swap_Angle"))
            {
                valueProperty = "SwapAngle";
                if (IsDefault)
                {
                    data = _model == null
                        ? null
                        : _model.DefaultFlowCorrelation;
                }
                else if (FlowCorrelationIsOveridden)
                {
                    data = _activeCorrelation;
                }
            }
            else
            {
                // Dotted names route to the DataSource of the matching child; a property name not
                // listed here leaves data null and yields no error.
                switch (propertyName)
                {
                    case "VerticalFlowCorrelation.FrictionFactor":
                        valueProperty = "FrictionFactor";
                        data = VerticalFlowCorrelation == null
                            ? null
                            : VerticalFlowCorrelation.DataSource;
                        break;
                    case "VerticalFlowCorrelation.HoldupFactor":
                        valueProperty = "HoldupFactor";
                        data = VerticalFlowCorrelation == null
                            ? null
                            : VerticalFlowCorrelation.DataSource;
                        break;
                    case "HorizontalFlowCorrelation.FrictionFactor":
                        valueProperty = "FrictionFactor";
                        data = HorizontalFlowCorrelation == null
                            ? null
                            : HorizontalFlowCorrelation.DataSource;
                        break;
                    case "HorizontalFlowCorrelation.HoldupFactor":
                        valueProperty = "HoldupFactor";
                        data = HorizontalFlowCorrelation == null
                            ? null
                            : HorizontalFlowCorrelation.DataSource;
                        break;
                    case "SinglePhaseFlowCorrelation.SinglePhaseFactor":
                        if (SinglePhaseFlowCorrelation != null)
                        {
                            string correlation = SinglePhaseFlowCorrelation.Correlation;
                            if (!string.IsNullOrWhiteSpace(correlation))
                            {
                                // Maps the single-phase correlation name to the domain property
                                // holding its factor, matching names exactly; "Hazen - Williams",
                                // unknown names and blank names map to an empty property name.
                                switch (correlation)
                                {
                                    case "AGA":
                                        valueProperty = "AGADragFactor";
                                        break;
                                    case "Panhandle 'A'":
                                        valueProperty = "PanHandleAEfficiency";
                                        break;
                                    case "Panhandle 'B'":
                                        valueProperty = "PanHandleBEfficiency";
                                        break;
                                    case "CFactor":
                                        valueProperty = "CFactor";
                                        break;
                                    case "Weymouth":
                                        valueProperty = "WeymouthEfficiency";
                                        break;
                                    case "Hazen - Williams":
                                        valueProperty = string.Empty;
                                        break;
                                    default:
                                        valueProperty = string.Empty;
                                        break;
                                }
                            }
                            else
                            {
                                valueProperty = string.Empty;
                            }
                        }
                        else
                        {
                            valueProperty = string.Empty;
                        }

                        data = SinglePhaseFlowCorrelation == null
                            ? null
                            : SinglePhaseFlowCorrelation.DataSource;
                        break;
                }
            }

            // With no target object, no error is reported.
            if (data == null)
            {
                return string.Empty;
            }

            issue = validationService.ValidateProperty(data, valueProperty);

            // If there are no issues, return an empty string
            if (issue == null)
            {
                return string.Empty;
            }

            // otherwise format a validation message for the issue
            ValidationIssueMessageHelper.FormatValidationMessage(issue);
            return issue.Message;
        }

        /// <summary>
        /// A null item resolves to the model's default correlation, and a WellHead or Flowline to
        /// its own ActiveCorrelation; any other NamedItem gets the null object from FacadeAccessor.
        /// </summary>
        private static FlowCorrelation GetActiveFlowCorrelation(NamedItem x, Model.StandardDomain.Model model)
        {
            if (x == null)
            {
                return model.DefaultFlowCorrelation;
            }

            if (x is WellHead)
            {
                return ((WellHead)(object)x).ActiveCorrelation;
            }

            if (x is Flowline)
            {
                return ((Flowline)(object)x).ActiveCorrelation;
            }

            return FacadeAccessor.NullObject<FlowCorrelation>();
        }

        /// <summary>
        /// Acts only when the provider returns a different correlation instance, compared by
        /// reference, so repeated calls with an unchanged correlation raise no notifications.
        /// </summary>
        private void UpdateCorrelation()
        {
            // For the default row DataSource is null, and the cast passes null through to the
            // provider.
            var newCorrelation = _activeFlowCorrelationOptionsProvider.Invoke((T)DataSource);
            if (_activeCorrelation != newCorrelation)
            {
                _activeCorrelation = newCorrelation;

                if (_activeCorrelation != null)
                {
                    // Swap angle edits made directly on the active correlation surface through
                    // activeCorrelationProperty_Changed.
                    RegisterSubscription(new DomainObjectChangedSubscription(_activeCorrelation, activeCorrelationProperty_Changed));

                    if (SinglePhaseFlowCorrelation != null)
                    {
                        // Each old child is unregistered as content and its subscriptions removed
                        // before its replacement is created, so the old instances stop being
                        // tracked by this view model.
                        UnregisterContent(SinglePhaseFlowCorrelation);
                        UnregisterSubscriptions(SinglePhaseFlowCorrelation);
                    }

                    SinglePhaseFlowCorrelation = RegisterContent(
                        new SinglePhaseFlowCorrelationViewModel<T>(newCorrelation.SinglePhaseFlowCorrelation, this));

                    if (HorizontalFlowCorrelation != null)
                    {
                        UnregisterContent(HorizontalFlowCorrelation);
                        UnregisterSubscriptions(HorizontalFlowCorrelation);
                    }

                    HorizontalFlowCorrelation = RegisterContent(
                        new MultiPhaseFlowCorrelationViewModel<T>(true, newCorrelation.HorizontalFlowCorrelation, this));

                    if (VerticalFlowCorrelation != null)
                    {
                        UnregisterContent(VerticalFlowCorrelation);
                        UnregisterSubscriptions(VerticalFlowCorrelation);
                    }

                    VerticalFlowCorrelation = RegisterContent(
                        new MultiPhaseFlowCorrelationViewModel<T>(false, newCorrelation.VerticalFlowCorrelation, this));

                    // These subscriptions are added after all three children exist, so each child
                    // edit triggers validation and a change of single-phase correlation refreshes
                    // IsSPFactorEnabled.
                    RegisterSubscription(new NotifyPropertyChangedSubscription(VerticalFlowCorrelation, VerticalFlowCorrelation_PropertyChanged));
                    RegisterSubscription(new NotifyPropertyChangedSubscription(HorizontalFlowCorrelation, HorizontalFlowCorrelation_PropertyChanged));
                    RegisterSubscription(new NotifyPropertyChangedSubscription(SinglePhaseFlowCorrelation, SinglePhaseFlowCorrelation_PropertyChanged));
                }

                // Raised whenever the reference changed, including a change to null, in which case
                // the previous children stay in place.
                OnPropertyChanged("SinglePhaseFlowCorrelation");
                OnPropertyChanged("HorizontalFlowCorrelation");
                OnPropertyChanged("VerticalFlowCorrelation");
                OnPropertyChanged(() => FlowCorrelationIsOveridden);
                OnPropertyChanged("IsEnabled");
                OnPropertyChanged("Swap_Angle");
            }
        }

        /// <summary>
        /// Queues the item for validation, or the whole model when this is the default row; with
        /// neither, nothing is queued.
        /// </summary>
        private void ValidateItem()
        {
            if (validationService == null)
            {
                validationService = ServiceDirectory.GetService<IValidationService>();
            }

            if (DataSource != null)
            {
                validationService.QueueInToBeValidatedItem(DataSource);
            }
            else if (IsDefault)
            {
                validationService.QueueInToBeValidatedItem(_model);
            }
        }

        private void SinglePhaseFlowCorrelation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the correlation name affects whether the single-phase factor can be
            // edited.
            if (e.PropertyName == Expressions.GetPropertyName(() => SinglePhaseFlowCorrelation.Correlation))
            {
                OnPropertyChanged(() => IsSPFactorEnabled);
            }

            ValidateItem();
        }

        private void HorizontalFlowCorrelation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ValidateItem();
        }

        private void VerticalFlowCorrelation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ValidateItem();
        }

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // The default row has no item, so it ignores this event.
            if (e.PropertyNames.Contains("OverrideCorrelation") && DataSource != null)
            {
                UpdateCorrelation();
            }
        }

        private void activeCorrelationProperty_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Skipped on the default row because DataSource is null there.
            if (e.PropertyNames.Contains("SwapAngle") && DataSource != null)
            {
                OnPropertyChanged("Swap_Angle");
            }
        }

        private void OverrideCorrelation_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Property names come from expressions on FlowCorrelation, so they follow renames of
            // SwapAngle and IsActive.
            if (e.PropertyNames.Contains(Expressions.GetPropertyName<FlowCorrelation, double>(correlation => correlation.SwapAngle)))
            {
                OnPropertyChanged(() => Swap_Angle);
            }

            // A change to IsActive can change which correlation the provider resolves, so the
            // children are rebuilt.
            if (e.PropertyNames.Contains(Expressions.GetPropertyName<FlowCorrelation, bool>(correlation => correlation.IsActive)))
            {
                UpdateCorrelation();
            }
        }

        /// <summary>
        /// Used to pick the default correlation in GetPropertyError and as the object queued by
        /// ValidateItem for the default row.
        /// </summary>
        private readonly Model.StandardDomain.Model _model;
        /// <summary>
        /// Resolves the FlowCorrelation that should be shown for an item; see
        /// GetActiveFlowCorrelation.
        /// </summary>
        private readonly Func<T, FlowCorrelation> _activeFlowCorrelationOptionsProvider;
        /// <summary>
        /// The correlation the children are currently built from; UpdateCorrelation compares it by
        /// reference, and Dispose clears it.
        /// </summary>
        private FlowCorrelation _activeCorrelation;
    }
}
