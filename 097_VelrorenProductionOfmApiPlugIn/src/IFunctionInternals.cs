/*
 * Internal contract through which a plug-in function exposes its date range, result type code,
 * parameter descriptions and evaluation entry point.
 */
using Velroren.Production.Common.Diagnostics;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api.PlugIn
{
  internal interface IFunctionInternals
  {
    DateTime RangeBegin { get; }
    DateTime RangeEnd { get; }
    ResultValueTypeCode TypeCode { get; }
    Result EvaluateFunction(IStatus status, Workspace workspace, params Result[] parameters);
    IEnumerable<FunctionParameterDescription> ParameterDescriptions { get; }
  }
}
