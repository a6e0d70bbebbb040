// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using System;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// The scale of an axis: the stored settings (type, direction, user or default limits) and the
    /// limits the chart calculated from its data. The shown limits are the stored ones where the
    /// user set them, else the calculated ones.
    /// </summary>
    public class AxisScaleViewModel : OfmViewModelBase
    {
        private double calculatedMinValue;
        private double calculatedMaxValue = 1;
        private double calculatedIncrement = double.NaN;
        private DateTime calculatedMinDate;
        private DateTime calculatedMaxDate;
        private string curveScaleType;
        private double globalMin = double.NaN;
        private double globalMax = double.NaN;

        public AxisScaleViewModel(OfmAxisScale model) : base(model)
        {
            if (model.Minimum == null || model.Maximum == null || model.Increment == null)
            {
                model.Reset();
            }
        }

        public OfmAxisScale Model => (OfmAxisScale)_ofmModel;

        /// <summary>
        /// "Linear" or "Logarithmic".
        /// </summary>
        public string ScaleType
        {
            get { return Model.ScaleType; }
            set
            {
                if (Model.ScaleType == value)
                {
                    return;
                }

                Model.ScaleType = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsLogarithmic));
            }
        }

        public bool IsLogarithmic => ScaleType == OfmAxis.LogarithmicScaleType;

        /// <summary>
        /// The scale type the curves of the axis ask for, used until the user chose one.
        /// </summary>
        public string CurveScaleType
        {
            get { return curveScaleType; }
            set
            {
                curveScaleType = value;
                if (!IsInitialized && !string.IsNullOrEmpty(value))
                {
                    ScaleType = value;
                }

                OnPropertyChanged();
            }
        }

        public bool IsNumericAxis
        {
            get { return Model.IsNumericAxis; }
            set
            {
                Model.IsNumericAxis = value;
                OnPropertyChanged();
            }
        }

        public bool IsReverse
        {
            get { return Model.IsReverse; }
            set
            {
                Model.IsReverse = value;
                OnPropertyChanged();
            }
        }

        public bool IsInitialized
        {
            get { return Model.IsInitialized; }
            set
            {
                Model.IsInitialized = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True when the user fixed both limits, so the data no longer moves the axis.
        /// </summary>
        public bool IsStatic => !Model.Minimum.IsDefault && !Model.Maximum.IsDefault;

        /// <summary>
        /// True when the axis shows dates that are values of a variable (not the time axis).
        /// </summary>
        public bool IsVariableDate { get; set; }

        /// <summary>
        /// The shown minimum: the user's value when set, else the calculated one.
        /// </summary>
        public double MinValue => Model.Minimum.IsDefault ? CalculatedMinValue : Model.Minimum.Value;

        public double MaxValue => Model.Maximum.IsDefault ? CalculatedMaxValue : Model.Maximum.Value;

        /// <summary>
        /// The shown major increment: the user's value when set, else the calculated one (NaN lets
        /// the chart choose).
        /// </summary>
        public double Increment => Model.Increment.IsDefault ? CalculatedIncrement : Model.Increment.Value;

        public double CalculatedMinValue
        {
            get { return calculatedMinValue; }
            set
            {
                calculatedMinValue = value;
                Model.Minimum.DefaultValue = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(MinValue));
            }
        }

        public double CalculatedMaxValue
        {
            get { return calculatedMaxValue; }
            set
            {
                calculatedMaxValue = value;
                Model.Maximum.DefaultValue = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(MaxValue));
            }
        }

        public double CalculatedIncrement
        {
            get { return calculatedIncrement; }
            set
            {
                calculatedIncrement = value;
                if (!double.IsNaN(value))
                {
                    Model.Increment.DefaultValue = value;
                }

                OnPropertyChanged();
                OnPropertyChanged(nameof(Increment));
            }
        }

        public DateTime CalculatedMinDate
        {
            get { return calculatedMinDate; }
            set
            {
                calculatedMinDate = value;
                OnPropertyChanged();
            }
        }

        public DateTime CalculatedMaxDate
        {
            get { return calculatedMaxDate; }
            set
            {
                calculatedMaxDate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The smallest minimum of the axes that share this scale (NaN until one reported).
        /// </summary>
        public double GlobalMin
        {
            get { return globalMin; }
            set
            {
                globalMin = value;
                OnPropertyChanged();
            }
        }

        public double GlobalMax
        {
            get { return globalMax; }
            set
            {
                globalMax = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Takes the minimum found across the synchronised charts as the calculated minimum.
        /// </summary>
        public void TriggerMinUpdate(double value)
        {
            CalculatedMinValue = value;
        }

        public void TriggerMaxUpdate(double value)
        {
            CalculatedMaxValue = value;
        }

        protected override void PopulateModelToViewModel()
        {
            OnPropertyChanged(string.Empty);
        }
    }
}
