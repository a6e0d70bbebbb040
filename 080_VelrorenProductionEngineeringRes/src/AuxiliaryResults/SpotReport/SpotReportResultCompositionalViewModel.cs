/*
 * Compositional properties view of a spot report. It adds a fixed set of property keys through the
 * base class and builds the flowing mass and flowing volume rows for the same profile index. It
 * also lists the components parsed from the report's GfaMap: the values read for keys D and E are
 * passed with the map to GetComponentsFromGfa. That call also fills a PhaseAvailability, whose
 * four flags are copied into read-only properties.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using static Velroren.Production.Engineering.Model.StandardDomain.ComponentLibraryFluidExtension;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Common;
namespace Velroren.Production.Engineering.Results.AuxiliaryResults.SpotReport
{
	internal class SpotReportResultCompositionalViewModel : SpotReportResultViewModel
	{
		private FluidMode _fluidMode;

		private string Gfa
		{
			get;
			set;
		}

		private readonly List<GfaComponent> _components = new List<GfaComponent>();

		public IEnumerable<SpotReportPhaseFractionViewModel> SpotReportPhaseFractionViewModels
		{
			get;
			set;
		}

		public bool IsLiquidPhaseAvailable
		{
			get;
		}

		public bool IsVapourPhaseAvailable
		{
			get;
		}

		public bool IsAqueousPhaseAvailable
		{
			get;
		}

		public bool IsSuperCriticalPhaseAvailable
		{
			get;
		}

		/// <summary>
		/// True only for the Blackoil and BlackoilWithThermal fluid modes; every other mode hides
		/// the mixture column.
		/// </summary>
		public bool MixtureColumnVisible
		{
			get
			{
				if (_fluidMode != FluidMode.Blackoil)
				{
					return _fluidMode == FluidMode.BlackoilWithThermal;
				}
				return true;
			}
		}

		public List<GfaComponent> Components
		{
			get
			{
				return _components;
			}
		}

		public SpotReportResultCompositionalViewModel(ResultProfile resultProfile, SpotReportObject reportObject, PlotParser parser, int profileIndex) : base(resultProfile, reportObject, parser, profileIndex, SpotReportType.Properties)
		{
			// Property keys registered for this report; D and E are also read back further down.
			string[] array = new string[6]
			{
				"D",
				"E",
				"J3",
				"I3",
				"K3",
				"M3"
			};
			string[] array2 = array;
			foreach (string propertyName in array2)
			{
				AddProperty(propertyName);
			}
			Gfa = _reportObject.GfaMap;
			SpotReportPhaseFractionViewModels = new List<SpotReportPhaseFractionViewModel>
			{
				new SpotReportFlowingMassViewModel(resultProfile, profileIndex),
				new SpotReportFlowingVolumeViewModel(resultProfile, profileIndex)
			};
			// Without a current workspace model, _fluidMode keeps its default value.
			Velroren.Production.Engineering.Model.StandardDomain.Model currentWorkspaceModel = DataHelper.GetCurrentWorkspaceModel();
			if (currentWorkspaceModel != null)
			{
				_fluidMode = currentWorkspaceModel.FluidType;
			}
			double doubleValue = GetDoubleValue("D");
			double doubleValue2 = GetDoubleValue("E");
			// Passed to GetComponentsFromGfa to be filled and read right after the call; the four
			// availability flags are set only here.
			PhaseAvailability phaseAvailability = new PhaseAvailability();
			_components.AddRange(ComponentLibraryFluidExtension.GetComponentsFromGfa(Gfa, doubleValue, doubleValue2, phaseAvailability));
			IsLiquidPhaseAvailable = phaseAvailability.LiquidPhase;
			IsVapourPhaseAvailable = phaseAvailability.VapourPhase;
			IsAqueousPhaseAvailable = phaseAvailability.AqueousPhase;
			IsSuperCriticalPhaseAvailable = phaseAvailability.SuperCriticalPhase;
		}
	}
}
