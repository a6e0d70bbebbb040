/*
 * Presents one correlation choice, together with its calibration factor range, for multi-point
 * calibration; T is the correlation enum. The selected correlation is read and written only
 * through the getter and setter delegates supplied by the caller, so no copy of it is held here.
 * Min, Max and Factor pass straight through to the ICalibrationFactorData, and writes go inside a
 * transaction. The label comes from a static map keyed by T. Validation issues are drawn from the
 * factor data and, for the undersaturated oil viscosity correlation only, from the whole
 * single-point calibration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration
{
    public class MultiPointCalibrationCorrelationFactorViewModel<T> : ViewModel, ICalibrationCorrelationFactors
        where T : System.Enum
    {
        public MultiPointCalibrationCorrelationFactorViewModel(ICalibrationFactorData calibrationFactorData, SinglePointCalibration singlePointCalibration,
            Func<T> getMethod, Action<T> setValueMethod)
        {
            _calibrationFactorData = calibrationFactorData;
            _singlePointCalibration = singlePointCalibration;
            this.getCorrelationMethod = getMethod;
            this.setCorrelationMethod = setValueMethod;
            // The subscription is registered only when the data is the concrete
            // CalibrationFactorData, so other ICalibrationFactorData implementations get no Factor
            // change notices.
            if (calibrationFactorData is CalibrationFactorData)
            {
                RegisterSubscription(new DomainObjectChangedSubscription((CalibrationFactorData)calibrationFactorData, OnFactorDataChanged));
            }
        }

        /// <summary>
        /// Only Factor changes are forwarded; Min or Max changes on the data raise nothing here.
        /// </summary>
        private void OnFactorDataChanged(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains(nameof(ICalibrationFactorData.Factor)))
            {
                OnPropertyChanged(nameof(Factor));
            }
        }

        public override string Title => string.Empty;

        /// <summary>
        /// Maps each supported correlation enum type to its display label.
        /// </summary>
        private static readonly Dictionary<Type, string> CorrelationFactorMapping = new Dictionary<Type, string>
        {
            { typeof(SolutionGasCorrelation), CoreStrings.CalibrationGorLabel },
            { typeof(OilDensityAboveBubblePointCorrelation), CoreStrings.CalibrationOilFvfAboveLabel },
            { typeof(OilDensityCorrelation), CoreStrings.CalibrationOilFvfAtOrBelowLabel },
            { typeof(UndersaturatedOilViscosityCorrelation), CoreStrings.CalibrationOilViscosityAboveLabel },
            { typeof(LiveOilViscosityCorrelation), CoreStrings.CalibrationOilViscosityAtOrBelowLabel },
            { typeof(GasZCorrelation), CoreStrings.CalibrationGasZFactorLabel },
            { typeof(GasViscosityCorrelation), CoreStrings.CalibrationGasViscosityLabel },
        };

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException if T is not one of the seven mapped
        /// types.
        /// </summary>
        public string CalibrationProperty => CorrelationFactorMapping[typeof(T)];

        /// <summary>
        /// Lists every declared value of T, in the order returned by Enum.GetValues, which is
        /// sorted by underlying value.
        /// </summary>
        public IEnumerable<T> OptionCollection => Enum.GetValues(typeof(T)).Cast<T>();

        /// <summary>
        /// Always true, so Factor is shown read-only even though it has a setter.
        /// </summary>
        public bool IsFactorReadonly => true;

        public T SelectedCorrelation
        {
            // Calls the delegate on each read, so an outside change shows only after
            // RefreshCorrelation or this setter raises a notice.
            get => this.getCorrelationMethod();
            set
            {
                this.setCorrelationMethod(value);
                OnPropertyChanged(nameof(SelectedCorrelation));
            }
        }

        object ICalibrationCorrelationFactors.SelectedCorrelation
        {
            get => SelectedCorrelation;
            // The untyped setter casts to T, so a value of any other type throws
            // InvalidCastException.
            set => SelectedCorrelation = (T)value;
        }

        public double Min
        {
            get => _calibrationFactorData.Min;
            // Min and Max setters raise no notice of their own, and no subscription forwards their
            // changes either.
            set => _calibrationFactorData.InsideTransaction(transaction => { _calibrationFactorData.Min = value; });
        }

        public double Max
        {
            get => _calibrationFactorData.Max;
            set => _calibrationFactorData.InsideTransaction(transaction => { _calibrationFactorData.Max = value; });
        }

        public double Factor
        {
            get => _calibrationFactorData.Factor;
            // The Factor setter raises no notice itself; when the data is a CalibrationFactorData,
            // the notice arrives through OnFactorDataChanged.
            set => _calibrationFactorData.InsideTransaction(transaction => { _calibrationFactorData.Factor = value; });
        }

        public void RefreshCorrelation()
        {
            OnPropertyChanged(nameof(SelectedCorrelation));
        }

        protected override bool SupportsValidationSystemErrors => true;

        /// <summary>
        /// Factor is not listed, so validation issues on Factor are not matched to this view model.
        /// </summary>
        private readonly HashSet<string> _viewProperties = new HashSet<string>
                {
                    nameof(MultiPointCalibrationCorrelationFactorViewModel<T>.Min),
                    nameof(MultiPointCalibrationCorrelationFactorViewModel<T>.Max),
                    nameof(MultiPointCalibrationCorrelationFactorViewModel<T>.SelectedCorrelation),
                };
        protected override IEnumerable<string> ViewModelProperties => _viewProperties;

        /// <summary>
        /// For example, when T is UndersaturatedOilViscosityCorrelation, the result also contains
        /// every issue owned by the single-point calibration, whatever property it names. For any
        /// other T, none of those issues are added.
        /// </summary>
        protected override IEnumerable<ValidationIssue> GetRelevantIssues(ValidateArgs e)
        {
            var issues = e.Issues
                .Where(x => x.PropertyOwner == _calibrationFactorData && this.ViewModelProperties.Contains(x.Property))
                .ToList();
            issues.AddRange(e.Issues
                .Where(x => x.PropertyOwner == _singlePointCalibration
                    && typeof(T) == typeof(UndersaturatedOilViscosityCorrelation)).ToList());
            return issues;
        }

        private readonly ICalibrationFactorData _calibrationFactorData;
        private readonly SinglePointCalibration _singlePointCalibration;
        private readonly Func<T> getCorrelationMethod;
        private readonly Action<T> setCorrelationMethod;
    }
}
