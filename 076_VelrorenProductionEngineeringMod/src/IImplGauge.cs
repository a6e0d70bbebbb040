/*
 * Adds to a measurement point the kind of gauge, the flow-rate type it reports, and a measurement
 * time, all as get/set properties with declared defaults.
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

    public interface IImplGauge : IImplMeasurementPoint, IEquatable<IImplGauge>
    {
        #region Public Properties

        [DefaultValue(FlowRateType.LiquidFlowRate)]
        FlowRateType CurrentRateType
        {
            get;
            set;
        }

        [DefaultValue(GaugeType.gaugeUndefined)]
        GaugeType GaugeType
        {
            get;
            set;
        }

        /// <summary>
        /// The attribute converts this text into the same instant as default(DateTime), so a gauge
        /// whose Measured time was never set equals its declared default.
        /// </summary>
        [DefaultValue(typeof (DateTime), "01/01/0001 00:00:00")]
        DateTime Measured
        {
            get;
            set;
        }

        #endregion
    }
}
