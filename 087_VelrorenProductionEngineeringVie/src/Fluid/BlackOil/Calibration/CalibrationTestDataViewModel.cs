/*
 * Exposes one CalibrationTestData record's measured values for editing: pressure, GOR, oil
 * density, oil FVF, oil and gas viscosity, weight and gas Z factor. Each value is tagged with a
 * unit measurement kind. Every setter drops a value that is almost equal to the current one;
 * otherwise it writes the record inside a transaction and raises a notice for that one property.
 * GetRelevantIssues narrows validation issues to this record and to the eight names in
 * ViewModelProperties, and GetPropertyError answers only from the base class's propertyErrors map.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration
{
    public class CalibrationTestDataViewModel : DomainObjectPropertyBagViewModel<CalibrationTestData>
    {
        public CalibrationTestDataViewModel(CalibrationTestData calibrationTestData) : base(calibrationTestData)
        {
        }

        /// <summary>Shows every value of the test again (after the calibration changed them).</summary>
        public void Refresh()
        {
            // An empty property name is the usual INotifyPropertyChanged signal that every
            // property changed, so all bound values are read again.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Tagged as a pressure, so the value is handled with pressure units.
        /// </summary>
        [UnitMeasurement(nameof(Units.UnitMeasurementEnum.Pressure))]
        public double Pressure
        {
            get
            {
                return this.DataSource.Pressure;
            }
            set
            {
                // Values within DataHelper.AlmostEqual's tolerance of the current one are ignored,
                // so re-entering the same number opens no transaction and raises no notice.
                if (DataHelper.AlmostEqual(value, this.Pressure))
                {
                    return;
                }
                // The record is written inside InsideTransaction, and the transaction argument is
                // not used. The notice follows after the call returns.
                this.DataSource.InsideTransaction(transaction =>
                {
                    this.DataSource.Pressure = value;
                });
                OnPropertyChanged(nameof(this.Pressure));
            }
        }

        /// <summary>
        /// Tagged as a gas-to-liquid ratio; the setter follows the same compare, write in a
        /// transaction, then notify pattern as Pressure.
        /// </summary>
        [UnitMeasurement(nameof(Units.UnitMeasurementEnum.Gas_To_Liquid_Ratio))]
        public double GOR
        {
            get
            {
                return this.DataSource.GOR;
            }
            set
            {
                if (DataHelper.AlmostEqual(value, this.GOR))
                {
                    return;
                }
                this.DataSource.InsideTransaction(transaction =>
                {
                    this.DataSource.GOR = value;
                });
                OnPropertyChanged(nameof(this.GOR));
            }
        }

        /// <summary>
        /// Tagged as a density; a nearly equal value leaves the record untouched.
        /// </summary>
        [UnitMeasurement(nameof(Units.UnitMeasurementEnum.Density))]
        public double OilDensity
        {
            get
            {
                return this.DataSource.OilDensity;
            }
            set
            {
                if (DataHelper.AlmostEqual(value, this.OilDensity))
                {
                    return;
                }
                this.DataSource.InsideTransaction(transaction =>
                {
                    this.DataSource.OilDensity = value;
                });
                OnPropertyChanged(nameof(this.OilDensity));
            }
        }

        /// <summary>
        /// Formation volume factor is tagged dimensionless, so no unit conversion kind other than
        /// dimensionless applies.
        /// </summary>
        [UnitMeasurement(nameof(Units.UnitMeasurementEnum.Dimensionless))]
        public double OFVF
        {
            get
            {
                return this.DataSource.OFVF;
            }
            set
            {
                if (DataHelper.AlmostEqual(value, this.OFVF))
                {
                    return;
                }
                this.DataSource.InsideTransaction(transaction =>
                {
                    this.DataSource.OFVF = value;
                });
                OnPropertyChanged(nameof(this.OFVF));
            }
        }

        /// <summary>
        /// Tagged as an oil viscosity, a different kind from the gas viscosity below.
        /// </summary>
        [UnitMeasurement(nameof(Units.UnitMeasurementEnum.Oil_Viscosity))]
        public double OilViscosity
        {
            get
            {
                return this.DataSource.OilViscosity;
            }
            set
            {
                if (DataHelper.AlmostEqual(value, this.OilViscosity))
                {
                    return;
                }
                this.DataSource.InsideTransaction(transaction =>
                {
                    this.DataSource.OilViscosity = value;
                });
                OnPropertyChanged(nameof(this.OilViscosity));
            }
        }

        /// <summary>
        /// Tagged as a gas viscosity, kept separate from the oil viscosity kind.
        /// </summary>
        [UnitMeasurement(nameof(Units.UnitMeasurementEnum.Gas_Viscosity))]
        public double GasViscosity
        {
            get
            {
                return this.DataSource.GasViscosity;
            }
            set
            {
                if (DataHelper.AlmostEqual(value, this.GasViscosity))
                {
                    return;
                }
                this.DataSource.InsideTransaction(transaction =>
                {
                    this.DataSource.GasViscosity = value;
                });
                OnPropertyChanged(nameof(this.GasViscosity));
            }
        }

        /// <summary>
        /// Weight is tagged dimensionless, like OFVF and GasZFactor.
        /// </summary>
        [UnitMeasurement(nameof(Units.UnitMeasurementEnum.Dimensionless))]
        public double Weight
        {
            get
            {
                return this.DataSource.Weight;
            }
            set
            {
                if (DataHelper.AlmostEqual(value, this.Weight))
                {
                    return;
                }
                this.DataSource.InsideTransaction(transaction =>
                {
                    this.DataSource.Weight = value;
                });
                OnPropertyChanged(nameof(this.Weight));
            }
        }

        /// <summary>
        /// The Z factor is dimensionless; its setter follows the same compare-write-notify steps.
        /// </summary>
        [UnitMeasurement(nameof(Units.UnitMeasurementEnum.Dimensionless))]
        public double GasZFactor
        {
            get
            {
                return this.DataSource.GasZFactor;
            }
            set
            {
                if (DataHelper.AlmostEqual(value, this.GasZFactor))
                {
                    return;
                }
                this.DataSource.InsideTransaction(transaction =>
                {
                    this.DataSource.GasZFactor = value;
                });
                OnPropertyChanged(nameof(this.GasZFactor));
            }
        }

        /// <summary>
        /// Turns on the base class's handling of validation system errors for this view model.
        /// </summary>
        protected override bool SupportsValidationSystemErrors => true;

        /// <summary>
        /// A new set is built on every access. Its names must match the properties above, because
        /// GetRelevantIssues matches each issue's Property against it, and an issue for an unlisted
        /// name is dropped.
        /// </summary>
        protected override IEnumerable<string> ViewModelProperties => new HashSet<string>(new string[]
         {
            nameof(Pressure),
            nameof(GOR),
            nameof(OFVF),
            nameof(OilDensity),
            nameof(OilViscosity),
            nameof(GasZFactor),
            nameof(GasViscosity),
            nameof(Weight)
         });

        protected override IEnumerable<ValidationIssue> GetRelevantIssues(ValidateArgs e)
        {
            // Keeps issues owned by this record that name a listed property, and returns them as a
            // materialized list.
            return e.Issues.Where(x => x.PropertyOwner == this.DataSource && this.ViewModelProperties.Contains(x.Property)).ToList();
        }

        /// <summary>
        /// get the system error for validation error
        /// </summary>
        /// <param name="propertyName">property name</param>
        /// <returns>system error message</returns>
        protected override string GetPropertyError(string propertyName)
        {
            // A name with no entry in propertyErrors gives an empty string, meaning no error.
            // Unlike CalibrationPointViewModel, no rule check is run here.
            if (!propertyErrors.ContainsKey(propertyName))
            {
                return string.Empty;
            }
            return propertyErrors[propertyName];
        }
    }
}
