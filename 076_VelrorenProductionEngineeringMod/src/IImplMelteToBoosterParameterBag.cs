/*
 * Declares the settings a booster parameter bag of the Melte kind adds on top of
 * IImplBoosterParameterBag, as get/set properties. Each property carries a DefaultValue attribute,
 * which records a default as metadata but never assigns it, so whatever implements the interface
 * must set its own initial values.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplMelteToBoosterParameterBag : IImplBoosterParameterBag, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplBoosterParameterBag>, IEquatable<IImplMelteToBoosterParameterBag>
    {
        /// <summary>
        /// The declared default is Int32.MinValue rather than 0, so a stored 0 still counts as a
        /// real value that differs from the default.
        /// </summary>
        [UnitMeasurement("Dimensionless")]
        [System.ComponentModel.DefaultValue(Int32.MinValue)]
        System.Int32 NumberOfBoostersInParallel
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String PumpDataFile
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String PumpModel
        { get; set; }

        /// <summary>
        /// RecirculationFlowRate is tagged as a liquid flow rate, while RecirculationRate on the
        /// wet gas compressor bag is tagged as a mass flow rate, so a value cannot be copied
        /// between the two as it stands.
        /// </summary>
        [UnitMeasurement("Liquid_Flowrate")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double RecirculationFlowRate
        { get; set; }

        /// <summary>
        /// NaN compares unequal to everything, itself included, so an unset SpeedLimit or
        /// TuningFactor must be tested with Double.IsNaN and never with ==.
        /// </summary>
        [UnitMeasurement("Percent")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double SpeedLimit
        { get; set; }

        [UnitMeasurement("Dimensionless")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double TuningFactor
        { get; set; }

    }
}
