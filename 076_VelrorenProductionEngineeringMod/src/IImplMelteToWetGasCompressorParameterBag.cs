/*
 * Declares the settings of a wet gas compressor parameter bag of the Melte kind: a cooler model
 * and duty on each side, a maximum temperature, a speed set point, a recirculation rate and a
 * count of boosters in parallel. In DefaultValue metadata every number defaults to NaN or
 * Int32.MinValue and every string to empty, but no value is assigned by the attributes themselves.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplMelteToWetGasCompressorParameterBag : IImplBoosterParameterBag, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplBoosterParameterBag>, IEquatable<IImplMelteToWetGasCompressorParameterBag>
    {
        /// <summary>
        /// The upstream and downstream coolers each pair a model string with a duty, and both
        /// duties carry the same Duty tag.
        /// </summary>
        [UnitMeasurement("Duty")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double DownstreamCoolerDuty
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String DownstreamCoolerModel
        { get; set; }

        [UnitMeasurement("Temperature")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double MaxTemperature
        { get; set; }

        /// <summary>
        /// NumberOfBoostersInParallel, PumpModel and TuningFactor have the same names, tags and
        /// defaults as on the Melte booster bag, but they are declared separately on each
        /// interface.
        /// </summary>
        [UnitMeasurement("Dimensionless")]
        [System.ComponentModel.DefaultValue(Int32.MinValue)]
        System.Int32 NumberOfBoostersInParallel
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String PumpModel
        { get; set; }

        [UnitMeasurement("Mass_Flowrate")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double RecirculationRate
        { get; set; }

        /// <summary>
        /// SpeedSetPoint is tagged as a motor speed, whereas SpeedLimit on the booster bag is
        /// tagged as a percent.
        /// </summary>
        [UnitMeasurement("Motor_Speed")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double SpeedSetPoint
        { get; set; }

        [UnitMeasurement("Dimensionless")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double TuningFactor
        { get; set; }

        [UnitMeasurement("Duty")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double UpstreamCoolerDuty
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String UpstreamCoolerModel
        { get; set; }

    }
}
