/*
 * Builds the view model for an auxiliary report object. CreateInstance switches on the runtime
 * type of the report. Pump curves and spot reports are dispatched through static dictionaries
 * keyed by their report type enums, which are filled once and only read afterwards. Multiphase
 * booster reports are constructed directly. A pump curves type with no dictionary entry, or an
 * unmatched report class, yields null, while an unmapped spot report type falls back to a generic
 * view model.
 */
using System;
using System.Collections.Generic;

using Velroren.Ocean.Units;

using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.AuxiliaryResults.PumpCurves;
using Velroren.Production.Engineering.Results.AuxiliaryResults.SpotReport;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
	using Model.StandardDomain;

	/// <summary>
	/// Creates a ViewModel based on a IAuxiliaryReportObject
	/// </summary>
	internal static class AuxiliaryViewModelFactory
	{
		private static readonly Dictionary<PumpCurvesType, Func<ResultProfile, PumpCurvesReportObject, PlotParser, ResultNode, TaskExecution, AuxilaryViewModel>>
			pumpCurvesViewModelCreator =
				new Dictionary<PumpCurvesType, Func<ResultProfile, PumpCurvesReportObject, PlotParser, ResultNode, TaskExecution, AuxilaryViewModel>>
				{
					[PumpCurvesType.PumpCurves] = (profile, reportObject, parser, node, task) =>
						{
							return new PerformanceCurvesChartViewModel(profile, reportObject, parser, node, task);
						},
					[PumpCurvesType.VariableSpeedChart] = (profile, reportObject, parser, node, task) =>
						{
							return new VariableSpeedChartViewMode(profile, reportObject, parser, node, task);
						}
				};

		/// <summary>
		/// All spot report creators share one delegate signature, but each constructor takes only
		/// what it needs. The phase envelope and compositional view models drop the type, the flow
		/// map drops the profile index, and only the flowing temperature entry passes both.
		/// </summary>
		private static readonly Dictionary<SpotReportType, Func<ResultProfile, SpotReportObject, PlotParser, int, SpotReportType, AuxilaryViewModel>>
			spotReportViewModelCreator =
				new Dictionary<SpotReportType, Func<ResultProfile, SpotReportObject, PlotParser, int, SpotReportType, AuxilaryViewModel>>
				{
					[SpotReportType.FlowingTemperature_ProfileDistance] = (profile, reportObject, parser, index, type) =>
						{
							return new SpotReportResultCustom(profile, reportObject, parser, index, type);
						},
					[SpotReportType.PhaseEnvelop_Temperature] = (profile, reportObject, parser, index, type) =>
						{
							return new SpotReportPhaseEnvelopeViewModel(profile, reportObject, parser, index);
						},
					[SpotReportType.FlowMap_Outlet] = (profile, reportObject, parser, index, type) =>
						{
							return new SpotReportFlowMapViewModel(profile, reportObject, parser, type);
						},
					[SpotReportType.Compositional_ProfileDistance] = (profile, reportObject, parser, index, type) =>
						{
							return new SpotReportResultCompositionalViewModel(profile, reportObject, parser, index);
						}
				};

		/// <summary>
		/// Returns a Auxiliary viewmodel given a Report object
		/// </summary>
		public static AuxilaryViewModel CreateInstance(IUnitServiceSettings unitServiceSettings,
			ResultProfile resultProfile,
			ResultNode resultNode,
			PlotParser parser,
			TaskExecution taskExecution,
			IAuxiliaryReportObject auxiliaryReportObject)
		{
			// Type patterns never match null, so a null report object reaches the default case and
			// returns null. If one report class derives from another, the first matching case
			// wins.
			switch (auxiliaryReportObject)
			{
				case PumpCurvesReportObject pumpCurvesReportObject:
					return CreatePumpCurvesViewModel(resultProfile, resultNode, parser, taskExecution, pumpCurvesReportObject);

				case SpotReportObject spotReportObject:
					return CreateSportReportViewModel(resultProfile, parser, spotReportObject);

				case MultiphaseBoosterReportObject multiphaseBooster:
					// Only this path uses the unit service settings. The other view models are
					// built without them.
					return CreateMultiPhaseBoosterReportViewModel(unitServiceSettings, resultProfile, resultNode, parser, multiphaseBooster);

				default:
					return null;
			}
		}

		private static AuxilaryViewModel CreatePumpCurvesViewModel(ResultProfile resultProfile, ResultNode resultNode, PlotParser parser,
			TaskExecution taskExecution, PumpCurvesReportObject pumpCurvesReportObject)
		{
			// A pump curves type missing from the dictionary returns null to the caller instead of
			// throwing.
			if (pumpCurvesViewModelCreator.TryGetValue(pumpCurvesReportObject.PumpCurvesType, out var creator))
			{
				return creator(resultProfile, pumpCurvesReportObject, parser, resultNode, taskExecution);
			}

			return null;
		}

		private static AuxilaryViewModel CreateSportReportViewModel(ResultProfile resultProfile, PlotParser parser, SpotReportObject spotReportObject)
		{
			var reportType = spotReportObject.SpotReportType;
			var index = spotReportObject.ProfileIndex;
			if (spotReportViewModelCreator.TryGetValue(reportType, out var creator))
			{
				return creator(resultProfile, spotReportObject, parser, index, reportType);
			}

			// Spot report types not in the dictionary get the generic view model with both index
			// and type, so this method never returns null.
			return new SpotReportResultViewModel(resultProfile, spotReportObject, parser, index, reportType);
		}

		private static AuxilaryViewModel CreateMultiPhaseBoosterReportViewModel(IUnitServiceSettings unitServiceSettings, ResultProfile resultProfile,
			ResultNode resultNode, PlotParser parser, MultiphaseBoosterReportObject multiphaseBoosterReportObject)
		{
			return new MultiphaseBoosterReportObjectViewModel(unitServiceSettings, resultProfile, resultNode, (IAuxiliaryReportObject)multiphaseBoosterReportObject, parser);
		}
	}
}
