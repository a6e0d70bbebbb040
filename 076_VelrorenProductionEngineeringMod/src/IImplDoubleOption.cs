// Written for the build: the implementation contract of DoubleOption is missing. Its base is the one
// DoubleOptionSeabedImplAccessor and the facade name; its members are the ones the facade and the other
// callers use on it.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    /// <summary>Implementation contract for class DoubleOption</summary>
    public partial interface IImplDoubleOption : IImplDoubleOptionBase, IEquatable<IImplDoubleOption>
    {
    }
}
