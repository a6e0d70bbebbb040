/*
 * Routes scalar system results of an ESP design into ESPDesignResult. Each call first classifies
 * the description as operating point, inflow or outflow, then dispatches on the result name.
 * Pressure or stock-tank liquid at the NA point goes to a single operating-point slot or to the
 * inflow and outflow lists. IPR results feed the IPR pressure and rate tables, but only for
 * inflow. Names that match none of these are ignored, and profile results are not collected.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{     [ExcludeFromCodeCoverage]
    internal class ESPDesignSystemResultCollector : ESPDesignResultCollector
    {
		enum ResultType
		{
			OperatingPoint,
			Inflow,
			Outflow
		}


		public override void AddSystemResult(int caseIndex, string resultName, string description, string variableKey, string unitMeasurement, double data)
		{
			// The description is classified before the name is examined, so a description that
			// fits no type throws even when the result name would have been ignored.
			ResultType type = GetEnumTypeOfDescription(description);
			var item = new ESPDesignResultItem<double>(caseIndex, resultName, variableKey, unitMeasurement, data);

			if (IsPressureAtNA(resultName))
			{
				if (type == ResultType.OperatingPoint)
				{
					// An operating-point value replaces any earlier one, while inflow and outflow
					// items accumulate.
					ESPDesignResult.PressureAtOperatingPoint = item;
				}
				else if (type == ResultType.Inflow)
				{
					ESPDesignResult.InflowPressureAtNA.Add(item);
				}
				else if(type == ResultType.Outflow)
				{
					ESPDesignResult.OutflowPressureAtNA.Add(item);
				}
			}
			else if (IsStocktankLiquidAtNA(resultName))
			{
				if (type == ResultType.OperatingPoint)
				{
					ESPDesignResult.StockTankLiquidAtOperatingPoint = item;
				}
				else if (type == ResultType.Inflow)
				{
					ESPDesignResult.InflowStockTankLiquidAtNA.Add(item);
				}
				else if (type == ResultType.Outflow)
				{
					ESPDesignResult.OutflowStockTankLiquidAtNA.Add(item);
				}
			}
			else if (IsIPR(resultName, OutputVariables.FlowingPressure.Name))
			{
                // IPR results with an operating-point or outflow description are discarded.
                if (type == ResultType.Inflow)
                {
					var iprKey = GetIPRValue(resultName, OutputVariables.FlowingPressure.Name);
                    ESPDesignResult.InsertIPRPressure(iprKey, item);
                }
            }
			else if (IsIPR(resultName, OutputVariables.StocktankLiquid.Name))
			{
				if (type == ResultType.Inflow)
				{
					var iprKey = GetIPRValue(resultName, OutputVariables.StocktankLiquid.Name);
					ESPDesignResult.InsertIPRRate(iprKey, item);
				}
			}
		}

		static ResultType GetEnumTypeOfDescription(string description)
		{
			// The checks run in order and ignore case, so a description that holds both the
			// operating-point name and Inflow is classified as OperatingPoint.
			if (description.IndexOf(OutputVariables.ValueAtOperatingPoint.Name, StringComparison.OrdinalIgnoreCase) != -1)
			{
				return ResultType.OperatingPoint;
			}
			else if (description.IndexOf("Inflow", StringComparison.OrdinalIgnoreCase) != -1)
			{
				return ResultType.Inflow;
			}
			else if (description.IndexOf("Outflow", StringComparison.OrdinalIgnoreCase) != -1)
			{
				return ResultType.Outflow;
			}
			else
			{
				throw new ArgumentException(nameof(description));
			}
		}

		static bool IsIPR(string resultName, string variableName)
		{
			// The variable name is appended as regex text, so a match needs "IPR " somewhere in
			// the name, followed later by that variable name.
			string pattern = @"IPR .*?" + variableName;

			Match matchIPR = SafeRegex.Match(resultName, pattern);
			return matchIPR.Success;
		}

		static string GetIPRValue(string resultName, string variableName)
		{
			string pattern = @"IPR (.*?)" + variableName;

			Match matchIPR = SafeRegex.Match(resultName, pattern);
			if (!matchIPR.Success)
			{
				throw new ArgumentException(nameof(resultName));
			}

			return matchIPR.Groups[2].Value.Trim();
		}

		static bool IsStocktankLiquidAtNA(string resultName)
		{
			return resultName.StartsWith(OutputVariables.StocktankLiquidatNApoint.Name, StringComparison.Ordinal);
		}

		static bool IsPressureAtNA(string resultName)
		{
			return resultName.StartsWith(OutputVariables.PressureatNApoint.Name, StringComparison.Ordinal);
		}

		public override void AddProfileResult(int caseIndex, string resultName, string variableKey, string unitMeasurement, double[] value)
		{

		}

    }
}
