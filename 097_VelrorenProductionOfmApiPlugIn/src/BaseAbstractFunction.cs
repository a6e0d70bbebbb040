using Velroren.Production.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// Abstract base class for all Plug-In functions.
  /// </summary>
  public abstract class BaseAbstractFunction : IFunctionInternals
  {
    /// <summary>
    /// These members reach the host only through the explicit IFunctionInternals implementation
    /// below, so a plug-in holding a public reference cannot call them.
    /// </summary>
    protected abstract DateTime RangeBegin { get; }
    protected abstract DateTime RangeEnd { get; }
    protected abstract ResultValueTypeCode TypeCode { get; }
    protected abstract IEnumerable<FunctionParameterDescription> ParameterDescriptions { get; }
    protected abstract Result EvaluateFunction(IStatus status, Workspace workspace, params Result[] parameters);

    #region IFunctionInternals Members

    DateTime IFunctionInternals.RangeBegin { get { return RangeBegin; } }
    DateTime IFunctionInternals.RangeEnd { get { return RangeEnd; } }
    ResultValueTypeCode IFunctionInternals.TypeCode { get { return TypeCode; } }
    IEnumerable<FunctionParameterDescription> IFunctionInternals.ParameterDescriptions { get { return ParameterDescriptions; } }

    Result IFunctionInternals.EvaluateFunction(IStatus status, Workspace workspace, params Result[] parameters)
    {
      return EvaluateFunction(status, workspace, parameters);
    }

    #endregion

    private IUiDriver _uiDriver;

    /// <summary>
    /// Looks up the UI driver through the first public property of the platform object whose type
    /// is assignable to IOfmApplication. Any missing link (no platform, no such property, or a null
    /// value) silently leaves _uiDriver null.
    /// </summary>
    protected BaseAbstractFunction()
    {
      var platform = WorkspaceItem.Platform;
      if (null == platform)
      {
        return;
      }

      var platformType = platform.GetType();
      var properties = platformType.GetProperties();
      // GetProperties returns public properties only, and the first match is taken.
      var propertyInfo = properties.FirstOrDefault(p => typeof(IOfmApplication).IsAssignableFrom(p.PropertyType));

      if (null == propertyInfo)
      {
        return;
      }

      var application = propertyInfo.GetValue(platform, null) as IOfmApplication;
      if (application == null)
      {
        return;
      }

      _uiDriver = application.UiDriver;
    }

    #region Set corporate report task pane
    /// <summary>
    /// This function sets the message in the Report Task Panel.
    /// This message will be displayed in the "Corporate Report" in the task pane.
    /// </summary>
    /// <param name="message">The text string of the message.</param>
    public void SetStatusBarMessage(String message)
    {
      // Throws when the constructor could not obtain a UI driver. The same applies to
      // SendToReport.
      if (_uiDriver == null)
      {
        throw new InvalidOperationException();
      }

      _uiDriver.SetStatusBarMessage(message);
    }

    /// <summary>
    /// Creates an Analysis Report with one column for each item passed in the list.
    /// </summary>
    /// <param name="list">The list of row data to be added to the report.</param>
    public void SendToReport(List<OfmReportColumn> list)
    {
      if (_uiDriver == null)
      {
        throw new InvalidOperationException();
      }

      _uiDriver.SendToReport(list);
    }
    #endregion
  }
}
