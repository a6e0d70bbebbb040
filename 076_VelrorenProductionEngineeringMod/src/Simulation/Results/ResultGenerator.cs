/*
 * Builds one stored result for a task from hooks that subclasses supply: a result key, the
 * involved entities, table generators, scalar items and a unit manager. Generate gathers the
 * entities, the table items and the scalar items, then passes them together to the result service.
 * The scalar helpers look up unit metadata by key, and one of them also converts the value to SI
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
  public abstract class ResultGenerator : IImplResultGenerator
  {
    public void Generate(IResultService resultService, TaskExecution task)
    {
      var involvedEntities = resultService.CreateInvolvedEntities(InvolvedEntities);
      IEnumerable<DataItem> tables = new List<DataItem>();
      // With no table generators, tables stays an empty list, so the concatenation below is
      // skipped.
      if (TableGenerators.Any())
        tables = TableGenerators.SelectMany(x => x.Generate(resultService).ToList());
      var dataItems = GenerateScalars(resultService);
      // Scalars come first in the final sequence and table items follow them.
      if (tables.Any())
        dataItems = dataItems.Concat(tables);

      resultService.CreateResult(
        task,
        null,
        ResultKey,
        null,
        null,
        involvedEntities,
        dataItems,
        false,
        task.GetOperationTypeForResult());
    }

    protected abstract IEnumerable<INuIdentifiable> InvolvedEntities { get; }

    protected ScalarDataItem CreateScalarDataItemWithMeasurement(
      IResultService resultService, string key, double val)
    {
      // The key must be declared in the perforation analysis constants, because it supplies both
      // the unit and the measurement tag.
      var unitInformation = PerforationAnalysisResultsConstants.InformationDeclaration[key];
      // An empty unit string means the value passes through unchanged, so a dimensionless 3.5
      // stays 3.5.
      var convertedVal = unitInformation.Unit != string.Empty ? PipesimUnitsManaged.ConvertUnitToSi(unitInformation.Unit, val) : val;
      return resultService.CreateScalarDataItem(null, null, null, key, unitInformation.UnitMeasurement, convertedVal);
    }

    protected ScalarDataItem CreateScalarDataItemWithoutUnitConversion(
          IResultService resultService, string key, double val)
    {
      // The lookup is the same as above, but the value is stored as given and is still tagged with
      // the declared measurement.
      var unitInformation = PerforationAnalysisResultsConstants.InformationDeclaration[key];
      return resultService.CreateScalarDataItem(null, null, null, key, unitInformation.UnitMeasurement, val);
    }

    protected abstract string ResultKey { get; }

    protected abstract IEnumerable<IImplResultItemGenerator> TableGenerators { get; }

    protected abstract IEnumerable<DataItem> GenerateScalars(IResultService resultService);

    protected abstract IPipesimUnitsM PipesimUnitsManaged { get; }
  }
}
