/*
 * Holds the choice of a multiphase flow correlation. It stores the correlation name and its
 * source, friction and holdup factors, raw blob content exposed as a read-only stream, and two
 * calibration operations kept in separate H and V references.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplMultiPhaseFlowCorrelation : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplMultiPhaseFlowCorrelation>
    {
        /// <summary>
        /// BlobData has no setter, so callers can read the stream but cannot replace it through
        /// this interface.
        /// </summary>
        System.IO.Stream BlobData
        { get; }

        [System.ComponentModel.DefaultValue("")]
        System.String Correlation
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String CorrelationSource
        { get; set; }

        /// <summary>
        /// FrictionFactor and HoldupFactor carry no unit tag, unlike most numeric settings in these
        /// interfaces, and both default to NaN.
        /// </summary>
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double FrictionFactor
        { get; set; }

        IImplModelCalibrationOperation HModelCalibrationOperation
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double HoldupFactor
        { get; set; }

        IImplModelCalibrationOperation VModelCalibrationOperation
        { get; set; }

    }
}
