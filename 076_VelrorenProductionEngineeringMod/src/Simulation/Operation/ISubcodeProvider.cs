using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// The ISubcodeProvider interface.
    /// </summary>
    public interface ISubcodeProvider
    {
        /// <summary>
        /// Gets the subcode keyword.
        /// </summary>
        /// <returns>The keyword.</returns>
        string GetSubCodeKeyword(int id, string mainCode, string subCode);

        // the operation
        Velroren.Production.Engineering.Model.StandardDomain.Operation Operation { get; }
    }
}
