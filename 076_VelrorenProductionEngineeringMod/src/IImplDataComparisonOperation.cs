// Written for the build: the implementation contract of DataComparisonOperation is missing. Its base is the one
// DataComparisonOperationSeabedImplAccessor and the facade name; its members are the ones the facade and the other
// callers use on it.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    /// <summary>Implementation contract for class DataComparisonOperation</summary>
    public partial interface IImplDataComparisonOperation : IImplModelCalibrationOperation, IEquatable<IImplDataComparisonOperation>
    {
    }
}
