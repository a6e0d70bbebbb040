using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The Tabular Data item class is provided as a convenient representation for data
    /// items that are tabular. For example the InflowPerformanceModelAnalytic12PhaseFlow
    /// for which the PI(P) and the IPR(q) are provided for a range of pressures and flowrates.
    /// The tabular data item contains:
    /// - An index array that is a collection of value arrays.
    /// </summary>
    public interface IImplTabularDataItem : IImplDataItem, System.IEquatable<IImplTabularDataItem>
    {
        /// <summary>
        /// The primary array corresponds to the actual tabular relationship that
        /// should be evaluated by the user through the InputData and OutputData
        /// constructs.
        /// </summary>
        IImplArrayDimension IndexArray { get; set; }

        /// <summary>
        /// The value arrays.
        /// </summary>
        IDomainObjectCollection<IImplArrayDimension> ValueArrays { get; }
    }
}
