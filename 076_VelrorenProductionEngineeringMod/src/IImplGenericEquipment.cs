/*
 * Describes generic equipment through discharge pressure and temperature, duty, pressure drop,
 * pressure ratio, a route, and two enum specs. Each is a get/set property with default and unit
 * metadata. Both pressure and temperature are given several alternative numeric inputs, each with
 * its own NaN default, next to a spec enum.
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

    public interface IImplGenericEquipment : IImplEquipment, IEquatable<IImplGenericEquipment>
    {
        #region Public Properties

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double DischargePressure
        {
            get;
            set;
        }

        [UnitMeasurement("Temperature")]
        [DefaultValue(Double.NaN)]
        double DischargeTemperature
        {
            get;
            set;
        }

        [UnitMeasurement("Power")]
        [DefaultValue(Double.NaN)]
        double Duty
        {
            get;
            set;
        }

        [UnitMeasurement("Differential_Pressure")]
        [DefaultValue(Double.NaN)]
        double PressureDrop
        {
            get;
            set;
        }

        /// <summary>
        /// PressureRatio carries no UnitMeasurement tag, unlike the pressure values beside it.
        /// </summary>
        [DefaultValue(Double.NaN)]
        double PressureRatio
        {
            get;
            set;
        }

        /// <summary>
        /// The attribute's dischargePressure default assigns nothing. An implementation must set
        /// PressureSpec unless that member is the enum's zero value.
        /// </summary>
        [DefaultValue(EquipmentPressureSpec.dischargePressure)]
        EquipmentPressureSpec PressureSpec
        {
            get;
            set;
        }

        [DefaultValue(GenericEquipmentRoute.defaultRoute)]
        GenericEquipmentRoute Route
        {
            get;
            set;
        }

        [UnitMeasurement("Differential_Temperature")]
        [DefaultValue(Double.NaN)]
        double TemperatureDifferential
        {
            get;
            set;
        }

        /// <summary>
        /// Like PressureSpec, TemperatureSpec's deltaTemperature default is metadata only and holds
        /// only if the implementation assigns it or it is the zero member.
        /// </summary>
        [DefaultValue(EquipmentTemperatureSpec.deltaTemperature)]
        EquipmentTemperatureSpec TemperatureSpec
        {
            get;
            set;
        }

        #endregion
    }
}
