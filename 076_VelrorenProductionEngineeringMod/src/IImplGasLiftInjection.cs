/*
 * Describes a gas-lift injection point as a piece of equipment, exposing every value as a get/set
 * property with default and unit metadata. The values cover valve geometry, pressure settings, gas
 * rate and GLR inputs, and descriptive text such as Manufacturer, Series and ValveType. Each
 * property except VpcGasLiftValve declares a DefaultValue. That property instead links to another
 * contract, and with no declared default an unassigned value is null.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region

    using System;
    using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

    #endregion

    /// <summary>
    /// Implementers must supply Equals(IImplGasLiftInjection). Compare the NaN-default doubles with
    /// double.Equals, and allow for a null VpcGasLiftValve.
    /// </summary>
    public interface IImplGasLiftInjection : IImplEquipment, IEquatable<IImplGasLiftInjection>
    {
        #region Public Properties

        /// <summary>
        /// BellowArea and PortArea share the Small_Area tag, while PortSize below uses
        /// Tube_Wall_Thickness. Area and size are therefore filed under different unit categories.
        /// </summary>
        [UnitMeasurement("Small_Area")]
        [DefaultValue(Double.NaN)]
        double BellowArea
        {
            get;
            set;
        }

        [DefaultValue(Double.NaN)]
        double DischargeCoefficient
        {
            get;
            set;
        }

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double DischargeToFullyOpen
        {
            get;
            set;
        }

        /// <summary>
        /// The attribute names InjectionGasRate but assigns nothing. GasRate, GLR and GLRIncrease
        /// each keep their own NaN default whichever member is selected.
        /// </summary>
        [DefaultValue(GasLiftType.InjectionGasRate)]
        GasLiftType GasLiftType
        {
            get;
            set;
        }

        [UnitMeasurement("Gas_Flowrate")]
        [DefaultValue(Double.NaN)]
        double GasRate
        {
            get;
            set;
        }

        [UnitMeasurement("Gas_To_Liquid_Ratio")]
        [DefaultValue(Double.NaN)]
        double GLR
        {
            get;
            set;
        }

        [UnitMeasurement("Gas_To_Liquid_Ratio")]
        [DefaultValue(Double.NaN)]
        double GLRIncrease
        {
            get;
            set;
        }

        [DefaultValue("")]
        string Manufacturer
        {
            get;
            set;
        }

        [UnitMeasurement("Small_Area")]
        [DefaultValue(Double.NaN)]
        double PortArea
        {
            get;
            set;
        }

        [UnitMeasurement("Tube_Wall_Thickness")]
        [DefaultValue(Double.NaN)]
        double PortSize
        {
            get;
            set;
        }

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double Ptro
        {
            get;
            set;
        }

        [DefaultValue("")]
        string Series
        {
            get;
            set;
        }

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double SpringPressure
        {
            get;
            set;
        }

        [DefaultValue(Double.NaN)]
        double TuningFactor
        {
            get;
            set;
        }

        /// <summary>
        /// ValveChoke and ValveDiameter are tagged Inside_Diameter, whereas ValveSize and PortSize
        /// are tagged Tube_Wall_Thickness.
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        [DefaultValue(Double.NaN)]
        double ValveChoke
        {
            get;
            set;
        }

        [UnitMeasurement("Inside_Diameter")]
        [DefaultValue(Double.NaN)]
        double ValveDiameter
        {
            get;
            set;
        }

        [UnitMeasurement("Tube_Wall_Thickness")]
        [DefaultValue(Double.NaN)]
        double ValveSize
        {
            get;
            set;
        }

        [DefaultValue("")]
        string ValveType
        {
            get;
            set;
        }

        /// <summary>
        /// The only property without a DefaultValue attribute. Being a reference to another
        /// contract, it reads as null until assigned.
        /// </summary>
        IImplVpcGasLiftValve VpcGasLiftValve
        {
            get;
            set;
        }

        #endregion
    }
}
