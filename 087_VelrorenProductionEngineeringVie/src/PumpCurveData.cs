/*
 * Holds one editable point of a pump curve: flow rate, head, efficiency, power, torque and suction
 * pressure, with NaN marking an empty value. Setting flow rate, head, efficiency or power can
 * recompute power or efficiency from the other values, depending on CalculationMode. Validation
 * joins the base error with the result of the registered validation service. It also records which
 * properties currently fail, so OnValidate reports the whole item invalid while any of them
 * remains.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views
{
    public class PumpCurveData : ViewModel, INewItem
    {
        private int _id;
        private double _flowrate;
        private double _head;
        private double _efficiency;
        private double _power;
        private double _suctionPressure;
        private double _torque;

        /// <summary>
        /// Names of the properties whose last check returned an error; only GetPropertyError and
        /// RemovePropertyError change it.
        /// </summary>
        private readonly HashSet<string> _propertyErrors = new HashSet<string>();

        /// <summary>
        /// A blank point: ID 0, every value NaN, and no automatic calculation.
        /// </summary>
        public PumpCurveData() : this(0, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, PumpCurveDataCalculationMode.None)
        {
        }

        /// <summary>
        /// Torque comes before suction pressure in the argument order. Fields are written directly,
        /// so no change notification or calculation runs here.
        /// </summary>
        public PumpCurveData(int id, double flowrate, double head, double efficiency, double power, double torque, double suctionPressure, PumpCurveDataCalculationMode calculationMode)
        { 
            this._id = id;
            this._flowrate = flowrate;
            this._head = head;
            this._efficiency = efficiency;
            this._power = power;
            this._torque = torque;
            this._suctionPressure = suctionPressure;
            this.CalculationMode = calculationMode;
        }

        public override string Title
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public int ID 
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged(nameof(ID));
                }
            }
        }

        public double Flowrate
        {
            get { return _flowrate; }
            set
            {
                // AlmostEqual ignores tiny differences, so a near-identical edit raises no
                // notification and triggers no recalculation.
                if (!_flowrate.AlmostEqual(value))
                {
                    _flowrate = value;
                    OnPropertyChanged(nameof(Flowrate));
                    // Runs after this property's own notification, so a bound view first sees the
                    // new flow rate and then the derived value.
                    UpdateCalculatedProperties();
                }
            }
        }

        public double Head
        {
            get { return _head; }
            set
            {
                if (!_head.AlmostEqual(value))
                {
                    _head = value;
                    OnPropertyChanged(nameof(Head));
                    UpdateCalculatedProperties();
                }
            }
        }
        public double Efficiency
        {
            get { return _efficiency; } 
            set
            {
                if (!_efficiency.AlmostEqual(value))
                {
                    _efficiency = value;
                    OnPropertyChanged(nameof(Efficiency));
                    UpdateCalculatedProperties();
                }
            }
        }
        
        public double Power
        {
            get { return _power; } 
            set
            {
                if (!_power.AlmostEqual(value))
                {
                    _power = value;
                    OnPropertyChanged(nameof(Power));
                    UpdateCalculatedProperties();
                }
            }
        }

        public double SuctionPressure
        {
            get { return _suctionPressure; }
            set
            {
                if (!_suctionPressure.AlmostEqual(value))
                {
                    _suctionPressure = value;
                    // Unlike the four curve values, suction pressure and torque do not call
                    // UpdateCalculatedProperties.
                    OnPropertyChanged(nameof(SuctionPressure));
                }
            }
        }
        
        public double Torque
        {
            get { return _torque; }
            set
            {
                if (!_torque.AlmostEqual(value))
                {
                    _torque = value;
                    OnPropertyChanged(nameof(Torque));
                }
            }
        }

        /// <summary>
        /// Plain auto-property: changing the mode neither notifies nor recalculates, and it takes
        /// effect at the next edit of a curve value.
        /// </summary>
        public PumpCurveDataCalculationMode CalculationMode { get; set; }

        public bool IsNewInstance => true;

        public object AssociatedData => this;

        /// <summary>
        /// Starts from the base error. If a validation service is registered and returns an issue
        /// for the property's current value, the issue's formatted message replaces that error. A
        /// non-blank result adds the property to the error set, and a blank one removes it.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            var propertyError = base.GetPropertyError(propertyName);
            var validationService = ServiceDirectory.GetService<IValidationService>();

            if (validationService != null)
            {
                // Values come from GetPropertyValue, so any property other than the six numeric
                // ones is validated as NaN.
                var issue = validationService.ValidateProperty(this.GetType(), propertyName, this.GetPropertyValue(propertyName));
                if (issue != null)
                {
                    issue.FormatValidationMessage();
                    propertyError = issue.Message;
                }
            }

            if (string.IsNullOrWhiteSpace(propertyError))
            {
                _propertyErrors.Remove(propertyName);
            }
            else
            {
                _propertyErrors.Add(propertyName);
            }
            return propertyError;
        }

        /// <summary>
        /// Valid only when the base check passes and no property has an outstanding error;
        /// properties never checked through GetPropertyError do not count.
        /// </summary>
        protected override bool OnValidate()
        {
            return base.OnValidate() && _propertyErrors.Count == 0;
        }

        /// <summary>
        /// Reads the backing fields directly by property name.
        /// </summary>
        private double GetPropertyValue(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(PumpCurveData.Power):
                    return this._power;
                case nameof(PumpCurveData.Efficiency):
                    return this._efficiency;
                case nameof(PumpCurveData.Head):
                    return this._head;
                case nameof(PumpCurveData.Flowrate):
                    return this._flowrate;
                case nameof(PumpCurveData.Torque):
                    return this._torque;
                case nameof(PumpCurveData.SuctionPressure):
                    return this._suctionPressure;
                default:
                    return double.NaN;
            }
        }

        /// <summary>
        /// Writes to the backing field rather than the property, so the derived value does not
        /// start another recalculation. Example: in CalculatePower mode, editing Head recomputes
        /// power from efficiency, head and flow rate and raises Power changed; in mode None nothing
        /// happens.
        /// </summary>
        private void UpdateCalculatedProperties()
        {
            switch (CalculationMode)
            {
                case PumpCurveDataCalculationMode.CalculatePower:
                    this._power = CurveData.CalculatePower(this.Efficiency, this.Head, this.Flowrate);
                    OnPropertyChanged(nameof(Power));
                    break;
                case PumpCurveDataCalculationMode.CalculateEfficiency:
                    this._efficiency = CurveData.CalculateEfficiency(this.Power, this.Head, this.Flowrate);
                    OnPropertyChanged(nameof(Efficiency));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Drops a recorded error without revalidating the property.
        /// </summary>
        public void RemovePropertyError(string propertyToClear)
        {
            _propertyErrors.Remove(propertyToClear);
        }
    }
}
