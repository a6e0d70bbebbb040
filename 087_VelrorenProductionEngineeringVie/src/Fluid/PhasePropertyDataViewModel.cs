/*
 * Holds one fluid property row across a total column and four phase columns, each a
 * PropertyViewModel that may be absent, plus flags that turn cells off for listed parameters.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;


namespace Velroren.Production.Engineering.Views.Fluid
{
	public class PhasePropertyDataViewModel : ViewModel
	{
		private readonly Func<PropertyViewModel>[] propertyViewModelGetters;
		private static readonly HashSet<string> ExcludedPropertyNamesHash = new HashSet<string>() { CoreStrings.Viscosity, CoreStrings.ThermalConductivity, CoreStrings.SpeedOfSound, CoreStrings.JouleThomsonCoefficient, CoreStrings.ZFactor };
		private static readonly HashSet<string> ExcludedSurfacePropertyNamesHash = new HashSet<string>() { CoreStrings.SurfaceTension_GL, CoreStrings.SurfaceTension_GO, CoreStrings.SurfaceTension_GW, CoreStrings.SurfaceTension_OW };


		public PhasePropertyDataViewModel()
		{
			// The lambdas read the properties when called, so phases assigned after construction
			// are still seen. The order total, liquid, vapour, supercritical, aqueous decides
			// which unit Unit reports.
			this.propertyViewModelGetters = new Func<PropertyViewModel>[] { () => Total, () => LiquidPhase, () => VapourPhase, () => SuperCriticalPhase, () => AqueousPhase };
		}

		public string Parameter { get; set; }

		public string Unit
		{
			get
			{
				// Returns the unit of the first non-null column in getter order, or null when
				// every column is null.
				return propertyViewModelGetters.FirstOrDefault(e => e() != null)?.Invoke().Unit;
			}
			set
			{
				// Writes the same unit to every present column so the row stays in one unit; null
				// columns are skipped.
				foreach (var getter in propertyViewModelGetters)
				{
					PropertyViewModel propertyViewModel = getter.Invoke();
					if (propertyViewModel != null)
					{
						propertyViewModel.Unit = value;
					}
				}
			}
		}
		public PropertyViewModel LiquidPhase { get; internal set; }

		public PropertyViewModel VapourPhase { get; internal set; }

		public PropertyViewModel SuperCriticalPhase { get; internal set; }

		public PropertyViewModel AqueousPhase { get; internal set; }

		public PropertyViewModel Total { get; internal set; }

		public bool IsReadOnly { get; set; }

		/// <summary>
		/// False when Parameter is one of the listed excluded names; a null Parameter is not in the
		/// set, so it counts as enabled.
		/// </summary>
		public bool IsEnabled => !ExcludedPropertyNamesHash.Contains(Parameter);

		public bool IsSurfaceTensionEnabled => !ExcludedSurfacePropertyNamesHash.Contains(Parameter);

		public override string Title => string.Empty;
	}
}
