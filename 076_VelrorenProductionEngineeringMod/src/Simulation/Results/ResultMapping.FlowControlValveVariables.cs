/*
 * Builds, once and under a lock, the table of result variables reported for flow control valves,
 * keyed by a short key. Each entry holds an engine-side name, a display string, a category of
 * independent, dependent or boundary, a visibility flag, the value's data type and the equipment
 * type's name. The initializer fills a local dictionary through AddResultVariable and then stores
 * it in flowControlValveVarMap.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
	public partial class ResultMapping : ResultConstants
	{
		private static void InitializeFlowControlValveResults()
		{
			// The null check sits inside the lock, so concurrent callers build the table only
			// once, and later calls return without rebuilding it.
			lock (s_syncRoot12)
			{
				if (flowControlValveVarMap == null)
				{
					// The table is filled locally and assigned only when complete, so the shared
					// field never holds a partial table; if any Add throws, the field stays null.
					Dictionary<string, ResultVariableInfo> dictionary = new Dictionary<string, ResultVariableInfo>();
					ResultMapping.AddResultVariable("FcvOpeningArea", "flowControlValveOpeningArea", CoreResourceStrings.OpeningArea, string.Empty, "independent", true, dictionary, typeof(double), typeof(FlowControlValve));
					ResultMapping.AddResultVariable("FcvPressureDifference", "flowControlValvePressureDifference", CoreResourceStrings.PressureDifference, string.Empty, "dependent", true, dictionary, typeof(double), typeof(FlowControlValve));
					ResultMapping.AddResultVariable("FcvLiquidRateCritical", "flowControlValveLLiquidRateCritical", CoreResourceStrings.LiquidRateCritical, string.Empty, "boundary", true, dictionary, typeof(double), typeof(FlowControlValve));
					ResultMapping.AddResultVariable("FcvPressureRatio", "flowControlValvePressureRatio", CoreResourceStrings.PressureRatio, string.Empty, "dependent", true, dictionary, typeof(double), typeof(FlowControlValve));
					ResultMapping.AddResultVariable("FcvDownstreamMachNumber", "flowControlValveDownstreamMachNumber", CoreResourceStrings.DownstreamMachNumber, string.Empty, "dependent", true, dictionary, typeof(double), typeof(FlowControlValve));
					ResultMapping.AddResultVariable("FcvLiquidRate", "flowControlValveLiquidRate", CoreResourceStrings.LiquidRate, string.Empty, "boundary", true, dictionary, typeof(double), typeof(FlowControlValve));
					ResultMapping.AddResultVariable("FcvPosition", "flowControlValvePosition", CoreResourceStrings.Position, string.Empty, "dependent", true, dictionary, typeof(int), typeof(FlowControlValve));
					ResultMapping.AddResultVariable("FcvConstraintType", "flowControlValveConstraintType", CoreResourceStrings.ConstraintType, string.Empty, "dependent", true, dictionary, typeof(string), typeof(FlowControlValve));
					// This is the only entry created with isVisible set to false.
					ResultMapping.AddResultVariable("FcvCritical", "flowControlValveCritical", CoreResourceStrings.Critical, string.Empty, "dependent", false, dictionary, typeof(bool), typeof(FlowControlValve));
					ResultMapping.AddResultVariable("FcvCorrelation", "flowControlValveCorrelation", CoreResourceStrings.Correlation, string.Empty, "dependent", true, dictionary, typeof(string), typeof(FlowControlValve));
					ResultMapping.flowControlValveVarMap = dictionary;
				}
			}
		}

		/// <summary>
		/// Each call creates one entry and adds it under key; Dictionary.Add throws
		/// ArgumentException on a repeated key, so the keys within one table must be distinct.
		/// </summary>
		private static void AddResultVariable(string key, string engineName, string displayName, string description, string category, bool isVisible, IDictionary<string, ResultVariableInfo> variables, Type dataType, Type equipmentType)
		{
			ResultVariableInfo resultVariableInfo = new ResultVariableInfo(key, engineName, displayName, description, category, isVisible);
			resultVariableInfo.DataType = dataType;
			// Only the simple type name is kept, for example "FlowControlValve", not the
			// namespace-qualified name.
			resultVariableInfo.EquipmentTypeName = equipmentType.Name;
			variables.Add(key, resultVariableInfo);
		}
	}
}
