using System;
using System.Collections.Generic;

using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Linguacode
{
  /// <summary>
  /// This class exposes the application level interface for calculations.
  /// </summary>
  internal class PlatformResults : IPlatformResults, IDisposable
  {
    public PlatformResults()
    {
    }

    #region Results methods

    /// <summary>
    /// Evaluates a variable using the variables default context (which must exist).
    /// </summary>
    /// <param name="entity">The entity to use.</param>
    /// <param name="variable">The variable to evaluate.</param>
    /// <returns>The evaluated result.</returns>
    /// <exception cref="System.ArgumentNullException">Thrown if the entity or variable are null.</exception>
    /// <exception cref="Velroren.Production.Ofm.Api.WorkspaceUnloadedException">Thrown if the entity or variable belongs to an unloaded workspace.</exception>
    /// <exception cref="Velroren.Production.Ofm.Api.ResultsContextException">Thrown if the variable does not have a default context.</exception>
    /// <exception cref="Velroren.Production.Common.Diagnostics.OfmException">Thrown if a run-time problem occurred.</exception>
    public Result EvaluateVariable(Entity entity, Variable variable)
    {
      if (entity == null) { throw new ArgumentNullException("entity"); }
      if (variable == null) { throw new ArgumentNullException("variable"); }

      // If this is not on the correct thread, marshal the call.
      if (!Platform.CheckAccess())
      {
        // Re-enters this same method on the main thread, so the null checks run again there before
        // the workspace checks and evaluation.
        return Platform.OfmInvoke(delegate {
          return this.EvaluateVariable(entity, variable);
        });
      }

      // Now check that the workspace isn't in the middle of being unloaded.
      if (entity.WorkspaceId != Platform.GlobalWorkspaceId)
      {
        throw new WorkspaceUnloadedException();
      }

      if (variable.WorkspaceId != Platform.GlobalWorkspaceId)
      {
        throw new WorkspaceUnloadedException();
      }
      // The helper must be refreshed after the workspace checks pass, so ResultsHelper matches the
      // global workspace when it is used next.
      this.CheckForWorkspaceChange();
      return this.ResultsHelper.EvaluateResult(entity.InternalContextInformation, variable);
    }

    /// <summary>
    /// Evaluates a results variable using a specific results context.
    /// </summary>
    /// <param name="entity">The entity to use.</param>
    /// <param name="variable">The variable to evaluate.</param>
    /// <param name="resultsContext">The results context to use.</param>
    /// <returns>The evaluated result.</returns>
    /// <exception cref="System.ArgumentNullException">Thrown if the entity or variable are null.</exception>
    /// <exception cref="Velroren.Production.Ofm.Api.WorkspaceUnloadedException">Thrown if the entity or variable belongs to an unloaded workspace.</exception>
    /// <exception cref="Velroren.Production.Ofm.Api.ResultsContextException">Thrown if the variable does not have a default context.</exception>
    /// <exception cref="Velroren.Production.Common.Diagnostics.OfmException">Thrown if a run-time problem occurred.</exception>
    public Result EvaluateVariable(Entity entity, Variable variable, ResultsContext resultsContext)
    {
      if (entity == null) { throw new ArgumentNullException("entity"); }
      if (variable == null) { throw new ArgumentNullException("variable"); }

      // If this is not on the correct thread, marshal the call.
      if (!Platform.CheckAccess())
      {
        return Platform.OfmInvoke(delegate {
          return this.EvaluateVariable(entity, variable, resultsContext);
        });
      }

      // Now check that the workspace isn't in the middle of being unloaded.
      if (entity.WorkspaceId != Platform.GlobalWorkspaceId)
      {
        throw new WorkspaceUnloadedException();
      }

      if (variable.WorkspaceId != Platform.GlobalWorkspaceId)
      {
        throw new WorkspaceUnloadedException();
      }
      this.CheckForWorkspaceChange();
      return this.ResultsHelper.EvaluateOfmVariable(entity.InternalContextInformation, variable, resultsContext);
    }

    /// <summary>
    /// Evaluates a list of variables and returns the list of evaluated results.
    /// </summary>
    /// <param name="entities">The list of entities.</param>
    /// <param name="variables">The list of variables.</param>
    /// <param name="contexts">The list of context to use for each variable evaluation.</param>
    /// <returns>The list with all evaluated results.</returns>
    /// <exception cref="System.ArgumentNullException">Thrown if at least one list is null.</exception>
    /// <exception cref="Velroren.Production.Ofm.Api.WorkspaceUnloadedException">Thrown if any passed object belongs to the same unloaded workspace.</exception>
    public IList<Result> EvaluateVariables(IList<Entity> entities, IList<Variable> variables, IList<ResultsContext> contexts)
    {
      if (entities == null) { throw new ArgumentNullException("entities"); }
      if (variables == null) { throw new ArgumentNullException("variables"); }
      if (contexts == null) { throw new ArgumentNullException("contexts"); }

      // If this is not on the correct thread, marshal the call.
      if (!Platform.CheckAccess())
      {
        return Platform.OfmInvoke(delegate {
          return this.EvaluateVariables(entities, variables, contexts);
        });
      }

      // Unlike the single-item overloads, no workspace id is checked here for any list element.
      // Any WorkspaceUnloadedException has to come from ResultsHelper.EvaluateResults. The lists
      // are passed as given, with no length comparison.
      this.CheckForWorkspaceChange();
      return this.ResultsHelper.EvaluateResults(entities, variables, contexts);
    }

    /// <summary>
    /// Evaluates an ad-hoc results variable.
    /// </summary>
    /// <param name="entity">The entity to use.</param>
    /// <param name="variable">The ad-hoc variable to evaluate.</param>
    /// <returns>The evaluated result.</returns>
    /// <exception cref="System.ArgumentNullException">Thrown if the entity is null.</exception>
    /// <exception cref="Velroren.Production.Ofm.Api.WorkspaceUnloadedException">Thrown if the entity belongs to an unloaded workspace.</exception>
    /// <exception cref="Velroren.Production.Common.Diagnostics.OfmException">Thrown if a run-time problem occurred.</exception>
    public Result EvaluateAdHocVariable(Entity entity, string variable)
    {
      // Only the entity is checked for null. The ad-hoc variable string goes to the helper
      // unchecked, so null or empty text is left to it.
      if (entity == null) { throw new ArgumentNullException("entity"); }

      // If this is not on the correct thread, marshal the call.
      if (!Platform.CheckAccess())
      {
        return Platform.OfmInvoke(delegate {
          return this.EvaluateAdHocVariable(entity, variable);
        });
      }

      // Now check that the workspace isn't in the middle of being unloaded.
      if (entity.WorkspaceId != Platform.GlobalWorkspaceId)
      {
        throw new WorkspaceUnloadedException();
      }
      this.CheckForWorkspaceChange();
      return this.ResultsHelper.EvaluateAdHocVariable(entity.InternalContextInformation, variable);
    }

    /// <summary>
    /// Evaluates the Forecast Result for a given Forecast object.
    /// </summary>
    /// <param name="forecast">The Forecast object to evaluate</param>
    /// <returns>The evaluated forecast result.</returns>
    /// <exception cref="System.ArgumentNullException">Thrown if the forecast parameter is null.</exception>
    /// <exception cref="Velroren.Production.Ofm.Api.WorkspaceUnloadedException">Thrown if the Forecast parameter belongs to an unloaded workspace.</exception>
    /// <exception cref="Velroren.Production.Common.Diagnostics.OfmException">Thrown if a run-time problem occurred.</exception>
    public Result<double> EvaluateForecastResult(Forecast forecast)
    {
      if (forecast == null) { throw new ArgumentNullException("forecast"); }

      // This follows the same pattern as the other evaluate methods: marshal to the main thread
      // first, then check the forecast's workspace, then refresh the helper.
      if (!Platform.CheckAccess())
      {
        return Platform.OfmInvoke(delegate {
          return this.EvaluateForecastResult(forecast);
        });
      }

      // The forecast's own workspace id must match the global one, because the helper is rebuilt
      // per workspace.
      if (forecast.WorkspaceId != Platform.GlobalWorkspaceId)
      {
        throw new WorkspaceUnloadedException();
      }
      this.CheckForWorkspaceChange();
      return this.ResultsHelper.ForecastResult(forecast);
    }
    #endregion //Results methods

    #region Helper methods

    /// <summary>
    /// Rebuilds the helper only when the global workspace id differs from the cached one, so
    /// repeated calls in one workspace reuse it. The old helper is disposed before the new one is
    /// built for the new id. Every evaluate method calls this after its thread and workspace
    /// checks, so the swap happens on the main thread.
    /// </summary>
    internal void CheckForWorkspaceChange()
    {
      // _workspaceId starts at zero and ResultsHelper starts null, so the first call builds a
      // helper unless the global id is also zero. In that case ResultsHelper stays null until the
      // id changes.
      if (Platform.GlobalWorkspaceId != this._workspaceId)
      {
        this._workspaceId = Platform.GlobalWorkspaceId;
        if (this.ResultsHelper != null)
        {
          this.ResultsHelper.Dispose();
        }
        this.ResultsHelper = new OFMCalcEngine.CPluginResults(this._workspaceId);
      }
    }
    #endregion // Helper methods

    #region Private Helper classes

    /// <summary>
    /// The setter is private, so only CheckForWorkspaceChange and Dispose replace this helper. It
    /// is null before the first workspace change and after Dispose.
    /// </summary>
    public OFMCalcEngine.CPluginResults ResultsHelper { get; private set; }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Disposes the helper and sets it to null, so calling Dispose twice is harmless. _workspaceId
    /// is not reset. A later evaluate call in the same workspace would therefore find ResultsHelper
    /// null and not rebuild it.
    /// </summary>
    public void Dispose()
    {
      if (this.ResultsHelper != null)
      {
        this.ResultsHelper.Dispose();
      }
      this.ResultsHelper = null;
    }
    #endregion

    /// <summary>
    /// Holds the workspace id that the current ResultsHelper was built for. Only
    /// CheckForWorkspaceChange updates it.
    /// </summary>
    private ushort _workspaceId;  // Which workspace we are operating in...

    private Object _localLockObject = new Object(); // An object to lock against for reentrancy control
  } // End of internal class PlatformResults
}
