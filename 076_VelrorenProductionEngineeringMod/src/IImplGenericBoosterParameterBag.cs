/*
 * Extends the booster parameter bag with two efficiency values. Both are tagged Efficiency and
 * default to NaN, so an unset value must be detected with double.IsNaN.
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

    public interface IImplGenericBoosterParameterBag : IImplBoosterParameterBag, IEquatable<IImplGenericBoosterParameterBag>
    {
        #region Public Properties

        /// <summary>
        /// BoosterEfficiency and Efficiency are separate properties with identical attributes, so
        /// setting one leaves the other at its own value.
        /// </summary>
        [UnitMeasurement("Efficiency")]
        [DefaultValue(Double.NaN)]
        double BoosterEfficiency
        {
            get;
            set;
        }

        [UnitMeasurement("Efficiency")]
        [DefaultValue(Double.NaN)]
        double Efficiency
        {
            get;
            set;
        }

        #endregion
    }
}
