/*
 * Builds, once, the static lookup of completion result variables keyed by variable key, each entry
 * holding a logical name, measurement type, unit, network level, export flag, data type and
 * equipment type name. InitializeCompletionVarMap fills a local dictionary through Add under the
 * s_syncRoot13 lock and publishes it to completionVarMap only when every entry is in, so later
 * calls return at once.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Core;
using Velroren.Production.Engineering.Model.Infrastructure;
using static Velroren.Production.Engineering.Model.StandardDomain.Equipment;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
  public partial class ResultMapping : ResultConstants
  {
    #region Initialization
    private static void InitializeCompletionVarMap()
    {
      // The lock and the null check together let concurrent callers build the map only once; a
      // caller that waited on the lock finds the map set and returns.
      lock (s_syncRoot13)
      {
        if (completionVarMap != null)
          return;

        // Entries go into a local dictionary so completionVarMap never holds a partial map; if an
        // Add throws, the field stays null and the next call rebuilds from scratch.
        var rowSource = new Dictionary<string, ResultVariableInfo>();

        #region Production/Injection & Inflow Performance
        Add(PERF_OPEN, PERFORATION_OPEN, string.Empty, string.Empty, VertexRoles.Inflow, true, rowSource, typeof(bool), typeof(Perforation));
        Add(PERF_PRESSURE, PERFORATION_PRESSURE, CoreResourceStrings.Pressure, PressureUnit, VertexRoles.Inflow, true, rowSource, typeof(double), typeof(Perforation));
        // Keys must be unique but logical names need not be: this entry shares
        // PERFORATION_PRESSURE with the one above.
        Add(PERF_SELECTED_PRESSURE, PERFORATION_PRESSURE, CoreResourceStrings.Pressure, PressureUnit, VertexRoles.Inflow, true, rowSource, typeof(double), typeof(Perforation));
        Add(PERF_TEMP, PERFORATION_TEMPERATURE, CoreResourceStrings.Temperature, string.Empty, VertexRoles.Inflow, true, rowSource, typeof(double), typeof(Perforation));
        Add(PERF_SELECTED_TEMP, PERFORATION_SELECTED_TEMPERATURE, CoreResourceStrings.Temperature, string.Empty, VertexRoles.Inflow, true, rowSource, typeof(double), typeof(Perforation));
        Add(PERF_FLOWRATE, PERFORATION_FLOWRATE, CoreResourceStrings.Flowrate, string.Empty, VertexRoles.Inflow, true, rowSource, typeof(double), typeof(Perforation));
        Add(PERF_RATE_TYPE, PERFORATION_RATE_TYPE, CoreResourceStrings.RateType, string.Empty, VertexRoles.Inflow, true, rowSource, typeof(string), typeof(Perforation));
        Add(PERF_Q_L, PERFORATION_Q_L, CoreResourceStrings.LiquidFlowrate, FlowrateUnit, VertexRoles.Inflow, true, rowSource, typeof(double), typeof(Perforation));
        Add(PERF_Q_G, PERFORATION_Q_G, CoreResourceStrings.GasFlowrate, FlowrateUnit, VertexRoles.Inflow, true, rowSource, typeof(double), typeof(Perforation));
        Add(PERF_Q_M, PERFORATION_Q_M, CoreResourceStrings.MassFlowrate, MassFlowrateUnit, VertexRoles.Inflow, true, rowSource, typeof(double), typeof(Perforation));
        #endregion

        #region Gas Lift
        // Gas lift entries pass an empty logical name, so they carry only the measurement type,
        // unit and equipment type.
        Add(PERF_GASLIFT_Q_L, string.Empty, CoreResourceStrings.LiquidFlowrate, FlowrateUnit, VertexRoles.Inflow, true, rowSource, typeof(double), typeof(Perforation));
        Add(PERF_GASLIFT_Q_G, string.Empty, CoreResourceStrings.GasFlowrate, FlowrateUnit, VertexRoles.Inflow, true, rowSource, typeof(double), typeof(Perforation));
        Add(PERF_GASLIFT_Q_M, string.Empty, CoreResourceStrings.MassFlowrate, MassFlowrateUnit, VertexRoles.Inflow, true, rowSource, typeof(double), typeof(Perforation));
        #endregion

        completionVarMap = rowSource;
      }
    }

    /// <summary>
    /// The equipment type is stored by its Name alone, so a null type fails here with a
    /// NullReferenceException; a duplicate key makes the dictionary's Add throw instead of
    /// overwriting the entry.
    /// </summary>
    private static void Add(string key, string logicalName, string typeOfMeasurement, string standardMeasurementUnit, string netLevel, bool canExportInResultMap, IDictionary<string, ResultVariableInfo> source, Type dataType, Type equipmentType)
    {
      var o = new ResultVariableInfo(key, logicalName, typeOfMeasurement, standardMeasurementUnit, netLevel, canExportInResultMap)
      {
        DataType = dataType,
        EquipmentTypeName = equipmentType.Name,
      };

      source.Add(key, o);
    }

    /// <summary>
    /// Builds an entry exactly as Add does, but only accepts a concrete Dictionary as the target.
    /// </summary>
    private static void AddToCatalog(string key, string logicalName, string typeOfMeasurement, string standardMeasurementUnit, string netLevel, bool canExportInResultMap, Dictionary<string, ResultVariableInfo> source, Type dataType, Type equipmentType)
    {
      var o = new ResultVariableInfo(key, logicalName, typeOfMeasurement, standardMeasurementUnit, netLevel, canExportInResultMap)
      {
        DataType = dataType,
        EquipmentTypeName = equipmentType.Name,
      };

      source.Add(key, o);
    }
    #endregion Initialization
  }
}
