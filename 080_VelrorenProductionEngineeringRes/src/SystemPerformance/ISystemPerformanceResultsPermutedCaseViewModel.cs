/*
 * Identifies one permuted sensitivity case by name and id, links its SystemPerformanceCase, and
 * extends IComparable so that rows can be ordered.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using System;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    public interface ISystemPerformanceResultsPermutedCaseViewModel : IComparable
    {
        string CaseName { get; }
        string CaseId { get; }
        SystemPerformanceCase SystemPerformanceCase { get; }
    }
}
