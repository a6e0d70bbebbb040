/*
 * Describes a completion model defined by productivity indexes: a gas index tagged per pressure, a
 * liquid index, a flag marking it as a gas model, and two Vogel options.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplPIModel : IImplCompletionModel, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplCompletionModel>, IEquatable<IImplPIModel>
    {
        /// <summary>
        /// GasPI and LiquidPI carry different unit tags, Gas_Productivity_Index_Per_Pressure and
        /// Liquid_Productivity_Index, and both default to NaN.
        /// </summary>
        [UnitMeasurement("Gas_Productivity_Index_Per_Pressure")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double GasPI
        { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        System.Boolean IsGasModel
        { get; set; }

        [UnitMeasurement("Liquid_Productivity_Index")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double LiquidPI
        { get; set; }

        /// <summary>
        /// Both Vogel flags default to false in metadata, and this interface does not link them to
        /// IsGasModel.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        System.Boolean UseVogelBelowBubblepoint
        { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        System.Boolean UseVogelWaterCutCorrection
        { get; set; }


    }
}
