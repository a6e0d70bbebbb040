/*
 * Configures a nodal analysis on a single branch. It links a limits object, a measurement point
 * and two sensitivity objects for the outflow side, and stores an outlet pressure; everything else
 * comes from IImplSingleBranchOperation and IImplOperation.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplNodalAnalysisOperation : IImplSingleBranchOperation, IImplOperation, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplOperation>, IEquatable<IImplSingleBranchOperation>, IEquatable<IImplNodalAnalysisOperation>
    {
        IImplNodalAnalysisLimits Limits
        { get; set; }

        IImplMeasurementPoint MeasurementPoint
        { get; set; }

        /// <summary>
        /// The fluid and system sensitivities are separate IImplSpecialSensObject references, so
        /// each one can be set or replaced on its own.
        /// </summary>
        IImplSpecialSensObject OutflowFluidSensitivity
        { get; set; }

        IImplSpecialSensObject OutflowSystemSensitivity
        { get; set; }

        [UnitMeasurement("Pressure")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double OutletPressure
        { get; set; }


    }
}
