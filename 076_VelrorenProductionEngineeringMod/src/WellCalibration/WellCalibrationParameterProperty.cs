/*
 * Builds the calibration parameter properties and their keys for a well calibration operation, and
 * picks the objects that take values back from a result. NewInstance chooses a property subclass
 * from the runtime type of the named item, then attaches a WellCalibrationPropertyKey. That key's
 * parameter key joins the property key and the item's Id with ".Id.", and the static helpers split
 * it back apart. WellCalibrationParameterProvider holds a test provider and a calibration
 * provider, and RefreshParameters must run before its query methods, because both fields stay null
 * until then. WellCalibrationAssignValueFromResult.NewInstance maps an item type and property key
 * to a value receiver, or to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.Fluid;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    /// <summary>
    /// The debugger shows the parameter key, for example "Rate.Id.12", instead of the type name.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay()}")]
    public abstract class WellCalibrationParameterProperty : IObjectWithParameterKey
    {
        /// <summary>
        /// Assigned only inside NewInstance, after the subclass constructor has run. Until then it
        /// is null, and every forwarding property below dereferences it.
        /// </summary>
        public WellCalibrationPropertyKey WellCalibrationPropertyKey { get; private set; }

        readonly ITestDefaultValueProvider _testDefaultValueProvider;
        readonly IInitialValueProvider _initialValueProvider;
        readonly IMinMaxValueProvider _initialMinMaxValueProvider;

        /// <summary>
        /// The initial-value and test-default providers are cloned, so each property owns its copy,
        /// while the min/max provider is shared by reference. A null provider leaves its field
        /// null. A clone that does not cast to the interface also leaves the field null, because
        /// the cast uses "as".
        /// </summary>
        protected WellCalibrationParameterProperty(ParameterWrapper parameterWrapper)
        {
            if (parameterWrapper.InitialValueProvider != null)
                _initialValueProvider = parameterWrapper.InitialValueProvider.Clone() as IInitialValueProvider;
            _initialMinMaxValueProvider = parameterWrapper.MinMaxValueProvider;
            if (parameterWrapper.TestDefaultValueProvider != null)
                _testDefaultValueProvider = parameterWrapper.TestDefaultValueProvider.Clone() as ITestDefaultValueProvider;
        }

        /// <summary>
        /// The item's runtime type decides the subclass. A null item, or any type not listed, falls
        /// through to DefaultParameterProperty. The key is built from the same item, so a null item
        /// gives a key equal to the bare property key.
        /// </summary>
        public static WellCalibrationParameterProperty NewInstance(ParameterWrapper parameterWrapper, IWellCalibrationFluidRatiosProvider fluidRatiosProvider, NamedItem item = null, bool multipleItemOfSameType = false)
        {
            WellCalibrationParameterProperty property;
            switch (item)
            {
                case Source source:
                    property = new SourceParameterProperty(parameterWrapper, source, fluidRatiosProvider);
                    break;
                case Perforation perforation:
                    property = new CompletionParameterProperty(parameterWrapper, perforation, fluidRatiosProvider);
                    break;
                case ESP esp:
                    property = new NamedItemParameterProperty<ESP>(parameterWrapper, esp);
                    break;
                case PCP pcp:
                    property = new NamedItemParameterProperty<PCP>(parameterWrapper, pcp);
                    break;
                case WellHead wellhead:
                    property = new NamedItemParameterProperty<WellHead>(parameterWrapper, wellhead);
                    break;
                case GasLiftInjection gasLiftInjection:
                    property = new NamedItemParameterProperty<GasLiftInjection>(parameterWrapper, gasLiftInjection);
                    break;
                case Choke choke:
                    property = new NamedItemParameterProperty<Choke>(parameterWrapper, choke);
                    break;
                default:
                    property = new DefaultParameterProperty(parameterWrapper);
                    break;
            }

            // Done after the switch so that every branch gets its key the same way, including the
            // default branch with a null item.
            property.WellCalibrationPropertyKey = new WellCalibrationPropertyKey(item, parameterWrapper, multipleItemOfSameType);
            return property;
        }

        public string DebuggerDisplay()
        {
            return this.ParameterKey;
        }

        public string ParameterKey => WellCalibrationPropertyKey.ParameterKey;

        public string Name => WellCalibrationPropertyKey.Name;
        public string Measurement => WellCalibrationPropertyKey.Measurement;

        public string PropertyKey => WellCalibrationPropertyKey.PropertyKey;

        /// <summary>
        /// The base rule accepts every property, and subclasses may override it with their own
        /// checks.
        /// </summary>
        public virtual bool IsValid()
        {
            return true;
        }

        public ITestDefaultValueProvider TestDefaultValueProvider => _testDefaultValueProvider;

        public IInitialValueProvider InitialValueProvider => _initialValueProvider;

        public IMinMaxValueProvider InitialMinMaxValueProvider => _initialMinMaxValueProvider;
    }

    public class WellCalibrationParameterProvider
    {
        readonly WellCalibrationOperation _operation;
        private IParameterProvider _testParameterProvider;
        private IParameterProvider _calibrationParameterProvider;

        public WellCalibrationParameterProvider(WellCalibrationOperation operation)
        {
            _operation = operation;
        }

        /// <summary>
        /// Replaces both providers with fresh ones built from the operation, so earlier parameter
        /// lists are discarded. Each one syncs the model with its parameters right after creation,
        /// the test provider first.
        /// </summary>
        public void RefreshParameters()
        {
            _testParameterProvider  = new TestParameterProvider(_operation);
            _testParameterProvider.SyncModelWithParameters();

            _calibrationParameterProvider = new CalibrationParameterProvider(_operation);
            _calibrationParameterProvider.SyncModelWithParameters();
        }

        public IEnumerable<WellCalibrationParameterProperty> AllTestParameters()
        {
            return _testParameterProvider.AllParameters();
        }

        public IEnumerable<WellCalibrationParameterProperty> ApplicableTestParameters()
        {
            return _testParameterProvider.ApplicableParameters();
        }
        public WellCalibrationParameterProperty GetTestParameterPropertyFromKey(string key)
        {
            return _testParameterProvider.GetParameterPropertyFromKey(key);
        }

        /// <summary>
        /// Returns null when the test provider has no rule for the scalar item.
        /// </summary>
        [CanBeNull]
        public ValidationRule GetTestParameterValidationRule(WellCalibrationScalarItem scalarItem)
        {
            return _testParameterProvider.GetValidationRule(scalarItem);
        }

        public IEnumerable<WellCalibrationParameterProperty> AllCalibrationParameters()
        {
            return _calibrationParameterProvider.AllParameters();
        }

        public IEnumerable<WellCalibrationParameterProperty> ApplicableCalibrationParameters()
        {
            return _calibrationParameterProvider.ApplicableParameters();
        }

        public WellCalibrationParameterProperty GetCalibrationParameterPropertyFromKey(string key)
        {
            return _calibrationParameterProvider.GetParameterPropertyFromKey(key);
        }

        /// <summary>
        /// Returns null when the calibration provider has no rule for the factor.
        /// </summary>
        [CanBeNull]
        public ValidationRule GetCalibrationParameterValidationRule(WellCalibrationParameterFactor parameterFactor)
        {
            return _calibrationParameterProvider.GetValidationRule(parameterFactor);
        }

        /// <summary>
        /// Unlike the other queries, this one returns null instead of throwing before
        /// RefreshParameters, because the "as" cast of a null field yields null and "?." stops the
        /// call.
        /// </summary>
        public WellCalibrationParameter GetCalibrationParameterFromKey(string parameterKey)
        {
            return (_calibrationParameterProvider as CalibrationParameterProvider)?.GetWellCalibrationParameterFromKey(parameterKey);
        }
    }

    public partial class WellCalibrationPropertyKey
    {
        /// <summary>
        /// Separates the property key from the item Id in a parameter key. The parsing helpers
        /// below rely on this exact text.
        /// </summary>
        private const string NamedItemIdDelimiter = ".Id.";
        public string PropertyKey { get; }

        public string ParameterKey { get; }

        public string PropertyDisplayName { get; }

        public string Measurement { get; }

        public string Name { get; }

        /// <summary>
        /// Strips the surface prefix that GenerateName adds for Source items, so "&lt;surface&gt; ~
        /// Rate" becomes "Rate".
        /// </summary>
        public string NameWithoutSurface => Name.Replace(_surfaceString, string.Empty);

        private readonly DurableId _durableId;
        private readonly string _surfaceString = $"{CoreStrings.WellCalibration_Surface} ~ ";

        public DurableId DurableId => _durableId;

        public WellCalibrationPropertyKey(NamedItem namedItem, ParameterWrapper parameterWrapper, bool multipleItemOfSameType)
        {
            PropertyKey = parameterWrapper.PropertyKey;
            PropertyDisplayName = parameterWrapper.PropertyDisplayName;
            Measurement = parameterWrapper.Measurement;
            // Example: a property key "Rate" on an item whose Id is 12 gives "Rate.Id.12", and no
            // item gives "Rate".
            ParameterKey = GenerateParameterKey(this.PropertyKey, namedItem);
            Name = GenerateName(namedItem, multipleItemOfSameType);
            // With no item the key carries DurableId.Empty.
            this._durableId = namedItem?.DurableId ?? DurableId.Empty;
        }

        /// <summary>
        /// Returns the part before the first delimiter, so "Rate.Id.12" gives "Rate". The test is
        /// index &gt; 0, so a key with no delimiter (-1) or one that starts with it (0) comes back
        /// whole.
        /// </summary>
        public static string GetPropertyFromParameterKey(IObjectWithParameterKey objectParameterKey)
        {
            var key = objectParameterKey.ParameterKey;
            var index = key.IndexOf(NamedItemIdDelimiter, StringComparison.InvariantCulture);
            return index > 0 ? key.Substring(0, index) : key;
        }


        /// <summary>
        /// Returns the piece after the first delimiter, so "Rate.Id.12" gives "12", and a key
        /// without the delimiter gives null. Empty pieces are dropped, so ".Id.12" splits to just
        /// "12" and also yields null. If the delimiter appears twice, only the second piece comes
        /// back.
        /// </summary>
        public static string GetNamedIdFromParameterKey(IObjectWithParameterKey objectParameterKey)
        {
            var key = objectParameterKey.ParameterKey;
            string[] split = key.Split(new[] { NamedItemIdDelimiter }, StringSplitOptions.RemoveEmptyEntries);
            return split.Length == 1 ? null : split[1];
        }

        /// <summary>
        /// A Source item always gets the surface prefix, whatever the flag says. Other items are
        /// prefixed with their name only when several items of the same type exist, for example
        /// "Pump A ~ Rate". With no item, the name is the bare display name.
        /// </summary>
        private string GenerateName(NamedItem namedItem, bool multipleItemOfSameType)
        {
            if (namedItem is Source)
            {
                return this._surfaceString + this.PropertyDisplayName;
            }

            return namedItem == null ? PropertyDisplayName : multipleItemOfSameType ? namedItem.Name + " ~ " + PropertyDisplayName : PropertyDisplayName;
        }

        /// <summary>
        /// Public so callers can rebuild the same key for lookups without holding a property
        /// instance.
        /// </summary>
        public static string GenerateParameterKey(string propertyKey, NamedItem namedItem)
        {
            return namedItem != null ? $"{propertyKey}{NamedItemIdDelimiter}{namedItem.Id}" : propertyKey;
        }
    }

    public abstract class WellCalibrationAssignValueFromResult
    {
        /// <summary>
        /// Returns the object that takes a computed value for the property key, or null when the
        /// item type and key have no receiver.
        /// </summary>
        public static IWellCalibrationAssignValueFromResult NewInstance(string propertyKey, NamedItem namedItem, IEnumerable<IHeatTransferAndFlowCorrelations> wellsAndFlowLines)
        {
            switch (namedItem)
            {
                case Perforation perforation:
                    // For bottom-hole pressure and water cut, the perforation itself takes the
                    // value.
                    if (propertyKey == CompletionParameterProperty.BottomHolePressureKey || propertyKey == CompletionParameterProperty.WaterCutKey)
                        return perforation;
                    // Keys that appear among the values of the gas or water ratio maps go to a
                    // fluid ratio provider wrapping the perforation.
                    if (CompletionParameterProperty.gasRatioMap.Values.Contains(propertyKey) ||
                        CompletionParameterProperty.waterRatioMap.Values.Contains(propertyKey))
                        return new FluidRatioTestDefaultValueProvider(perforation);
                    // Any other perforation key goes to the completion calibration parameter for
                    // that key and item.
                    return CompletionModelParameter.CompletionCalibrationParameter<CompletionModel>.GetInstance(propertyKey, namedItem);
                case ESP esp:
                    if (propertyKey == ESPParameterProperty.FailureFrequencyKey || propertyKey == ESPParameterProperty.PumpEfficiencyFactorKey)
                        return new EquipmentsModelParameter.ESPCalibrationParameter(esp);
                    // ESP keys other than failure frequency and pump efficiency factor leave the
                    // switch and return null. The PCP and Source cases behave the same way for
                    // their own keys.
                    break;
                case PCP pcp:
                    if (propertyKey == PCPParameterProperty.FailureFrequencyKey || propertyKey == PCPParameterProperty.PumpEfficiencyFactorKey)
                        return new EquipmentsModelParameter.PCPCalibrationParameter(pcp);
                    break;
                case Source source:
                    if (CompletionParameterProperty.gasRatioMap.Values.Contains(propertyKey) ||
                        CompletionParameterProperty.waterRatioMap.Values.Contains(propertyKey))
                        return new FluidRatioTestDefaultValueProvider(source);
                    break;
                case WellHead wellhead:
                    // The wellhead item is not passed on: the receiver is resolved from the active
                    // correlation among the wells and flow lines.
                    return CalibrationParameterFromActiveCorrelation.GetInstance(propertyKey, wellsAndFlowLines);
            }
            // Reached for a null item, for types not listed, and for keys that the ESP, PCP and
            // Source cases do not match.
            return null;
        }

        /// <summary>
        /// Receives a value for the given property key. Each subclass decides where that value is
        /// stored.
        /// </summary>
        public abstract void Assign(double value, string propertyKey);
    }
}
