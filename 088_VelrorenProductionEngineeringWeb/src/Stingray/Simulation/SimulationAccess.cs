/*
 * Serves the web API's lookups of simulation runs. It parses a run id string into a Guid, asks the
 * operation handler for that run, and wraps the run's status or its finished results in response
 * resources. Failures go two ways: an error on the supplied IStatus, and an HTTP error (404, or
 * 400 for a malformed id on delete) that is returned as a failed option or, when a delete finds
 * nothing, thrown. Finished runs pass through GenerateSimulationResultsResource, which joins
 * branch equipment built from the run's keyword map with result values grouped by case. Those
 * values are converted through a map from datatype to typed result resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;
using NuLogger = Velroren.Production.Engineering.Model.Infrastructure.System.NuLogger;
using VariableType = Velroren.Production.Engineering.WebApi.Stingray.Variables.VariableType;

namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation
{
  public class SimulationAccess : ISimulationAccess
  {
    /// <summary>
    /// Turns a run's raw message list into message resources, both for status replies and for
    /// result replies.
    /// </summary>
    private readonly ISimulationResourceMessagesProvider _simulationResourceMessagesProvider;
    /// <summary>
    /// Keys are XML Schema datatype identifiers, matched against SimulationResult.Type, which comes
    /// from VariableInfo.DataType. Each value builds the typed result resource for that datatype.
    /// The indexer is used for lookups, so a result whose type is not one of these four throws
    /// KeyNotFoundException at its call site.
    /// </summary>
    private Dictionary<string, Func<IEnumerable<object>, VariableResource, Dictionary<string, object>, Dictionary<string, object>, string, ResultValueResource>> _primitiveTypeToResultResource = new Dictionary<string, Func<IEnumerable<object>, VariableResource, Dictionary<string, object>, Dictionary<string, object>, string, ResultValueResource>>
                                         {
                                           { "http://www.w3.org/2001/XMLSchema#string", GetStringResultResource },
                                           { "http://www.w3.org/2001/XMLSchema#double", GetDoubleResultResource },
                                           { "http://www.w3.org/2001/XMLSchema#boolean", GetBooleanResultResource },
                                           { "http://www.w3.org/2001/XMLSchema#integer", GetIntegerResultResource },
                                         };

    public SimulationAccess(ISimulationResourceMessagesProvider simulationResourceMessagesProvider)
    {
      _simulationResourceMessagesProvider = simulationResourceMessagesProvider;
    }


    /// <summary>
    /// Returns a status resource for one run. An unparsable id and an unknown run both produce the
    /// same invalid-id error with 404.
    /// </summary>
    public IFallibleOption<AccessSimulationResource> Get(string url, IOperationHandler opHandler, IStatus status, IUrlHelper urlHelper)
    {
      if (!Guid.TryParse(url, out var runOperation))
      {
        return SignalError(status);
      }

      var operationResult = opHandler.GetRunOperation(runOperation);
      if (!operationResult.IsSome)
      {
        return SignalError(status);
      }

      // A status other than Finished, Pending or Running matches no case and leaves the message
      // empty.
      var message = string.Empty;
      switch (operationResult.Value.RunOperationStatus)
      {
        case RunOperationStatus.Finished:
          {
            message = Properties.StringResources.SimulationFinished;
            break;
          }
        case RunOperationStatus.Pending:
          {
            message = Properties.StringResources.SimulationPending;
            break;
          }
        case RunOperationStatus.Running:
          {
            message = Properties.StringResources.SimulationRunning;
            break;
          }
      }

      // The id is the caller's original string, not the reformatted Guid. Only a finished run asks
      // for a header.
      var accessSimulationResource = new AccessSimulationResource(id: url,
                                                                  message: message,
                                                                  needsHeader: operationResult.Value.RunOperationStatus == RunOperationStatus.Finished,
                                                                  urlHelper: urlHelper,
                                                                  simulationMessages: _simulationResourceMessagesProvider.GetSimulationMessages(operationResult.Value.GetSimulationMessagesList()));

      return accessSimulationResource.Some();
    }

    /// <summary>
    /// Saved results are located by operation and variable list rather than by run id. They are
    /// served only once the stored run reports Finished.
    /// </summary>
    public IFallibleOption<SimulationResultsResource> GetSavedResults(IOperationHandler opHandler, [NotNull] IOperationExtension op, [NotNull] IEnumerable<VariableInfo> variables, IStatus status, IUrlHelper urlHelper)
    {
      var results = opHandler.GetSavedResults(op, variables, status, urlHelper);
      // A missing result and an unfinished run are both reported as 404 with the same error text.
      if (results.IsNone || results.Value.RunOperationStatus != RunOperationStatus.Finished)
      {
        status.SignalError("No results available");
        return FallibleOption.Failed<SimulationResultsResource>(new HttpResponseException(HttpStatusCode.NotFound));
      }

      return GenerateSimulationResultsResource(status, results);
    }

    /// <summary>
    /// Same checks as GetSavedResults, but the run is fetched live by its id.
    /// </summary>
    public IFallibleOption<SimulationResultsResource> GetResults(string url, IOperationHandler opHandler, IStatus status)
    {
      if (!Guid.TryParse(url, out var runId))
      {
        status.SignalError(Properties.StringResources.SimulationIdNotValid);
        return FallibleOption.Failed<SimulationResultsResource>(new HttpResponseException(HttpStatusCode.NotFound));
      }

      var operationResult = opHandler.GetRunOperation(runId);
      if (operationResult.IsNone || operationResult.Value.RunOperationStatus != RunOperationStatus.Finished)
      {
        status.SignalError("No results available");
        return FallibleOption.Failed<SimulationResultsResource>(new HttpResponseException(HttpStatusCode.NotFound));
      }

      return GenerateSimulationResultsResource(status, operationResult);
    }

    /// <summary>
    /// Callers pass only present, finished runs, so results.Value is read here without a check. A
    /// null message list from the provider is replaced by an empty list in both return paths.
    /// </summary>
    private IFallibleOption<SimulationResultsResource> GenerateSimulationResultsResource(IStatus status, IStrictOption<IRunOperation> results)
    {
      try
      {
        var messages = _simulationResourceMessagesProvider.GetSimulationMessages(results.Value.GetSimulationMessagesList());

        // With no operation input there is nothing to build branches from. The reply carries no
        // branches and no result values, keeps the case resources, and sets the plot values and
        // plot cases to null.
        if (results.Value.OperationInput == null)
        {
          status.SignalMessage("Branches is empty");
          var rt = new SimulationResultsResource(results.Value.Success,
                                                 new List<BranchResource>(), new List<ResultValueResource>(),
                                                 results.Value.PopulateResults.CaseResources, messages ?? new List<SimulationMessageResource>(), null, null);
          return rt.Some();
        }
        // These three operation types switch BuildBranch to a per-branch index map. Other types
        // use a single shared map.
        var isNetworkSimulation = 
          results.Value.OperationType == OperationTypeEnum.NetworkSimOperation ||
          results.Value.OperationType == OperationTypeEnum.NetworkOptimizerOperation ||
          results.Value.OperationType == OperationTypeEnum.SystemPerformance;
        var branchList = BuildBranch(results.Value, isNetworkSimulation, status);

        // BuildPlotResultValue has no catch of its own, so an unmapped plot datatype surfaces in
        // the catch below.
        var simulationResultsResource = new SimulationResultsResource(results.Value.Success, branchList, BuildResultValue(results.Value.PopulateResults), results.Value.PopulateResults.CaseResources, messages ?? new List<SimulationMessageResource>(), BuildPlotResultValue(results.Value.PopulateResults), results.Value.PopulateResults.PlotCaseResources);
        return simulationResultsResource.Some();
      }
      catch (Exception e)
      {
        // The exception is written to the console and then rethrown unchanged, so callers still
        // receive it.
        Console.WriteLine(e);
        throw;
      }
    }

    /// <summary>
    /// These four factories differ only in the result resource subclass they build. Their
    /// signatures match the delegate type of the datatype map.
    /// </summary>
    private static ResultValueResource GetStringResultResource(IEnumerable<object> resultValues, VariableResource variable, Dictionary<string, object> branchId, Dictionary<string, object> caseId, [CanBeNull] string nodeName = null)
    {
      return new ResultValueStringResource(resultValues, variable, branchId, caseId, nodeName);
    }

    private static ResultValueResource GetDoubleResultResource(IEnumerable<object> resultValues, VariableResource variable, Dictionary<string, object> branchId, Dictionary<string, object> caseId, [CanBeNull] string nodeName = null)
    {
      return new ResultValueDoubleResource(resultValues, variable, branchId, caseId, nodeName);
    }

    private static ResultValueResource GetBooleanResultResource(IEnumerable<object> resultValues, VariableResource variable, Dictionary<string, object> branchId, Dictionary<string, object> caseId, [CanBeNull] string nodeName = null)
    {
      return new ResultValueBooleanResource(resultValues, variable, branchId, caseId, nodeName);
    }

     private static ResultValueResource GetIntegerResultResource(IEnumerable<object> resultValues, VariableResource variable, Dictionary<string, object> branchId, Dictionary<string, object> caseId, [CanBeNull] string nodeName = null)
    {
      return new ResultValueIntegerResource(resultValues, variable, branchId, caseId, nodeName);
    }

    /// <summary>
    /// Returns an empty list for null input. The catch below logs any failure and keeps the
    /// resources built up to that point, so an unmapped type ends the list early instead of failing
    /// the request.
    /// </summary>
    private IEnumerable<ResultValueResource> BuildResultValue(IPopulateResults populateResults)
    {
      var resources = new List<ResultValueResource>();
      if (populateResults == null)
      {
        return resources;
      }
      try
      {
        var caseResults = populateResults.CaseResources.ToList();
        // When case resources exist, results are emitted case by case in the order of
        // CaseResources. Results are not emitted in their own order.
        if (caseResults.Any())
        {
          // Groups results by the string form of their Case "@id". A result without a Case or
          // without "@id" never reaches the output.
          var caseSimulationResults = new Dictionary<string, List<ISimulationResult>>();
          foreach (var branchSimRes in populateResults.BranchSimulationResults)
          {
            if (branchSimRes.Case == null || !branchSimRes.Case.ContainsKey("@id"))
            {
              continue;
            }
            var currentCaseId = branchSimRes.Case["@id"].ToString();
            if (!caseSimulationResults.TryGetValue(currentCaseId, out List<ISimulationResult> branchSimResultList))
            {
              branchSimResultList = new List<ISimulationResult>();
              caseSimulationResults[currentCaseId] = branchSimResultList;
            }

            branchSimResultList.Add(branchSimRes);
          }

          foreach (var caseResource in caseResults)
          {
            // A case resource with no Id, or with no matching results, contributes nothing.
            // Results whose case id matches no case resource are dropped. If two case resources
            // share an Id, that case's results are emitted once for each of them.
            if (caseResource == null || string.IsNullOrEmpty(caseResource.Id) || !caseSimulationResults.TryGetValue(caseResource.Id, out var simulationResults))
            {
              continue;
            }
            foreach (var pr in simulationResults)
            {
              var rr = _primitiveTypeToResultResource[pr.Type](pr.Values, new VariableResource(pr.Variable), pr.InvolvedEntity, pr.Case, pr.NodeName);
              resources.Add(rr);
            }
          }
        }
        else
        {
          // Without cases, results without a NodeName, and SpotReport results, are emitted in this
          // loop. Results that have a NodeName and are not SpotReport are emitted by the next loop.
          foreach (var pr in populateResults.BranchSimulationResults)
          {
            if (!string.IsNullOrEmpty(pr.NodeName) && pr.Variable.VariableType != VariableType.SpotReport)
            {
              continue;
            }
            var rr = _primitiveTypeToResultResource[pr.Type](pr.Values, new VariableResource(pr.Variable), pr.InvolvedEntity, pr.Case, pr.NodeName);
            resources.Add(rr);
          }

          // Example: results X (node "N1", not SpotReport), Y (no node) and Z (node "N2",
          // SpotReport) come out as Y, Z, X.
          foreach (var pr in populateResults.BranchSimulationResults.Where(b => !string.IsNullOrEmpty(b.NodeName)))
          {
            if (pr.Variable.VariableType == VariableType.SpotReport)
            {
              continue;
            }
            var rr = _primitiveTypeToResultResource[pr.Type](pr.Values, new VariableResource(pr.Variable), pr.InvolvedEntity, pr.Case, pr.NodeName);
            resources.Add(rr);
          }
        }
      }
      catch (Exception e)
      {
        NuLogger.Error("Failed to  Build Result Value", e);
      }

      return resources;
    }

    /// <summary>
    /// Works like the case branch of BuildResultValue, but on the plot lists. With no plot case
    /// resources it returns empty rather than falling back to ungrouped output.
    /// </summary>
    private IEnumerable<ResultValueResource> BuildPlotResultValue(IPopulateResults populateResults)
    {
      var resources = new List<ResultValueResource>();
      if (populateResults == null)
      {
        return resources;
      }

      var caseResults = populateResults.PlotCaseResources.ToList();
      if (!caseResults.Any())
      {
        return resources;
      }

      var caseSimulationResults = new Dictionary<string, List<ISimulationResult>>();
      foreach (var simRes in populateResults.PlotSimulationResults)
      {
        if (simRes.Case == null || !simRes.Case.ContainsKey("@id"))
        {
          continue;
        }
        var currentCaseId = simRes.Case["@id"].ToString();
        if (!caseSimulationResults.TryGetValue(currentCaseId, out List<ISimulationResult> simResultList))
        {
          simResultList = new List<ISimulationResult>();
          caseSimulationResults[currentCaseId] = simResultList;
        }

        simResultList.Add(simRes);
      }

      foreach (var caseResource in caseResults)
      {
        if (caseResource == null || string.IsNullOrEmpty(caseResource.Id) || !caseSimulationResults.TryGetValue(caseResource.Id, out var simulationResults))
        {
          continue;
        }

        foreach (var pr in simulationResults)
        {
          var rr = _primitiveTypeToResultResource[pr.Type](pr.Values, new VariableResource(pr.Variable), pr.InvolvedEntity, pr.Case, pr.NodeName);
          resources.Add(rr);
        }
      }

      return resources;
    }

    /// <summary>
    /// Builds one BranchResource for each distinct non-empty BranchName in the keyword map. Then it
    /// appends the branch resources already held by the run's results.
    /// </summary>
    private IEnumerable<BranchResource> BuildBranch(IRunOperation runOperation, bool isNetworkSimulation, IStatus status)
    {
      var keywordInfoMap = runOperation.OperationInput.KeywordInfoMap.Values;

      var namesAndEquipmentsMap = keywordInfoMap.Where(x => !string.IsNullOrEmpty(x.BranchName));

      // GroupBy keeps groups in the order each branch name first appears.
      var branchOfEquipments = namesAndEquipmentsMap.GroupBy(x => x.BranchName);

      var branches = new List<BranchResource>();
      foreach (var branchOfEquipment in branchOfEquipments)
      {
        var branchEquipments = new List<BranchEquipmentResource>();

        foreach (var branch in branchOfEquipment)
        {
          // Keyword entries without a label are skipped. A group in which every entry is skipped
          // still yields a branch with an empty equipment list.
          if (branch.Label == null)
          {
            continue;
          }
          var labelInfo = branch;
          // Resolution happens before the index-map checks, so it also runs for entries that are
          // skipped afterwards.
          var namedObject = runOperation.Resolve(labelInfo.DurableId);
          // For network-type runs, a branch missing from the index map is an error. Each of its
          // entries is reported and skipped.
          if (isNetworkSimulation && !runOperation.PopulateResults.EquipmentIndexesMap.ContainsKey(branch.BranchName))
          {
            status.SignalError("Can't find the branch " + branch.BranchName + " in the equipment indexes map");
            continue;
          }

          var branchEquipmentResource = runOperation.PopulateResults.EquipmentIndexesMap;
          var equipmentsIndexesMap = new Dictionary<string, int>();
          // An empty index map leaves an empty dictionary here, so every label then counts as not
          // found. Non-network runs read whichever map the key enumeration yields first, whatever
          // the branch.
          if (branchEquipmentResource.Count > 0)
          {
            equipmentsIndexesMap = isNetworkSimulation ? branchEquipmentResource[branch.BranchName] : branchEquipmentResource[branchEquipmentResource.Keys.First()];
          }
          // The index is the equipment's position in the results, looked up by its label.
          var resultFound = equipmentsIndexesMap.TryGetValue(labelInfo.Label, out int index);
          if (!resultFound)
          {
            // An entry whose label equals its branch name is skipped without a warning. For
            // example, label "B1" in branch "B1" is dropped silently, while label "P1" missing
            // from the map raises a warning.
            if (!labelInfo.Label.Equals(branch.BranchName))
            {
              var message = "Could not find equipment " + branch.Label + " in the results of Branch " + branch.BranchName;
              status.SignalWarning(message);
            }
            continue;
          }
          var branchEquipmentResourcee = new BranchEquipmentResource(namedObject, labelInfo.Label, index);
          branchEquipments.Add(branchEquipmentResourcee);
        }

        // Every entry in the group shares the BranchName key, and the id is taken from the first
        // entry.
        var branchId = branchOfEquipment.First().BranchId;
        var branchName = branchOfEquipment.Key;

        var branchResource = new BranchResource(branchEquipments, branchName, branchId);
        branches.Add(branchResource);
      }
      branches.AddRange(runOperation.PopulateResults.BranchResources);
      return branches;
    }

    /// <summary>
    /// Shared by Get for both a malformed id and an unknown run, so a client cannot tell the two
    /// apart.
    /// </summary>
    private static IFallibleOption<AccessSimulationResource> SignalError(IStatus status)
    {
      status.SignalError(Properties.StringResources.SimulationIdNotValid);
      return FallibleOption.Failed<AccessSimulationResource>(new HttpResponseException(HttpStatusCode.NotFound));
    }

    /// <summary>
    /// Deletes the stored results of one run. A malformed id is returned as a failed 400 option.
    /// </summary>
    public IFallibleOption<SimulationResultsResource> Delete(string url, IOperationHandler opHandler, IStatus status)
    {
      if (!Guid.TryParse(url, out var runOperation))
      {
        status.SignalError(Properties.StringResources.SimulationIdNotValid);
        return FallibleOption.Failed<SimulationResultsResource>(new HttpResponseException(HttpStatusCode.BadRequest));
      }

      var allWentWell = opHandler.DeleteResults(runOperation);
      if (!allWentWell)
      {
        status.SignalError(Properties.StringResources.SimulationResultsNotFound);
        // Unlike the other failures, this 404 is thrown rather than returned as a failed option.
        throw new HttpResponseException(HttpStatusCode.NotFound);
      }

      // A successful delete returns run set to true with empty collections and null plot values
      // and plot cases.
      return new SimulationResultsResource(run: allWentWell, branches: Enumerable.Empty<BranchResource>(), resultValue: Enumerable.Empty<ResultValueResource>(), cases: Enumerable.Empty<CaseResource>(), simulationMessages: Enumerable.Empty<SimulationMessageResource>(), plotResultValue: null, plotCases: null).Some();
    }
  }
}
