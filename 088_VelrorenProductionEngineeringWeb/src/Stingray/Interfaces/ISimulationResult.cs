/*
 * One result series of a simulation. Its values and its entity and case descriptions are dynamic,
 * so member access on them is checked only at run time.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using Velroren.Production.Common.Radix;
    using Stingray.Variables;

    public interface ISimulationResult
    {
        /// <summary>
        /// Typed as dynamic, so the element type is not fixed at compile time.
        /// </summary>
        IEnumerable<dynamic> Values { get; }

        bool IsBranch { get; }

        Dictionary<string, dynamic> InvolvedEntity { get; }

        Dictionary<string, dynamic> Case { get; }

        VariableInfo Variable { get; }

        string Type { get; }

        bool IsInitialResult { get; }

        string NodeName { get; }
    }
}
