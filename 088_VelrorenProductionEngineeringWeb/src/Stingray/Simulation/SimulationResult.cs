/*
 * Holds one variable's simulated values together with the entity and case dictionaries they belong
 * to. Type is copied from variableInfo.DataType once, in the constructor, and SimulationAccess
 * uses it as the key of its datatype map. A Case is grouped there only if it contains "@id".
 * IsInitialResult and NodeName stay publicly settable after construction; the other properties do
 * not.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation
{
  public class SimulationResult : ISimulationResult
  {

    public SimulationResult([NotNull] IEnumerable<object> values, bool isBranch, Dictionary<string, object> involvedEntity, Dictionary<string, object> @case, [NotNull] VariableInfo variableInfo, string nodeName = null)
    {
      Values = values;
      IsBranch = isBranch;
      Variable = variableInfo;
      Type = variableInfo.DataType;
      InvolvedEntity = involvedEntity;
      Case = @case;
      NodeName = nodeName;
    }

    public IEnumerable<object> Values { get; private set; }

    public bool IsBranch { get; private set; }
    public bool IsInitialResult { get; set; }

    public Dictionary<string, object> InvolvedEntity { get; private set; }
    public Dictionary<string, object> Case { get; private set; }
    public string Type { get; private set; }
    public VariableInfo Variable { get; private set; }
    public string NodeName { get; set; }
  }

}
