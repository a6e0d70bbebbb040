/*
 * Part of WellHead holding a create-arguments type that carries only a name, a Links property that
 * gathers connected equipment, and enums for outlet ports and flow paths. Links yields the
 * associated boundaries first, then the fluid links reached through this well head's boreholes and
 * their well strings.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;

	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	/// <summary>
	/// The domain class - WellHead
	/// </summary>
	public partial class WellHead : Equipment, IOperationContext, IFluidSource, INuIdentifiable, IHeatTransferAndFlowCorrelations, IHeatTransferOptionsOverridable, IFlowCorrelationOverridable, ICorrosionModel, IDeWaardCorrosionModelOverridable, ITpaCorrosionModelOverridable, IParameterKeyFromSubCode, IWellHead
	{
		[ExcludeFromCodeCoverage]
		public class WellHeadCreateArgs : ICreateArgs
		{
			private string m_Name;

			public string name
			{
				get
				{
					return m_Name;
				}
				set
				{
					m_Name = value;
				}
			}
		}

		[ExcludeFromCodeCoverage]
		public IEnumerable<Equipment> Links
		{
			get
			{
				foreach (var node in getAssociatedBoundaries())
					yield return node;

				// Each query narrows the next: boreholes on this well head, then well strings in
				// those boreholes, then fluid links of those strings; an empty result skips the
				// remaining queries.
				var boreholes = FacadeAccessor.Query<Borehole>(DataSource, new BoreholeAccessor.QueryCriteria
				{
					WellHead = this
				});
				if (boreholes.Count > 0)
				{
					var wellStrings = FacadeAccessor.Query<WellString>(DataSource, new WellStringAccessor.QueryCriteria
					{
						Borehole = new QueryConstraint<Borehole>(boreholes)
					});
					if (wellStrings.Count > 0)
						foreach (var link in FacadeAccessor.Query<FluidLink>(DataSource, new FluidLinkAccessor.QueryCriteria
						{
							WellString = new QueryConstraint<WellString>(wellStrings)
						}))
							yield return link;
				}
			}
		}

		public enum AdvancedPortNameType
		{
			OutletTop = 0,
			OutletMiddle = 1,
			OutletBottom = 2,
		}

		[Flags]
		public enum FlowPathOpenTypes
		{
			NoFlow = 0,
			Annulus = 1,
			TubingOne = 4,
			TubingTwo = 8,
			/// <summary>
			/// Both is Annulus plus TubingOne (1 | 4 = 5), and TubingOnly is TubingOne plus
			/// TubingTwo (4 | 8 = 12).
			/// </summary>
			Both = Annulus | TubingOne,
			TubingOnly = TubingOne | TubingTwo,
		}

		/// <summary>
		/// These are sequential values, not bit flags: SecondaryTubingOnly is 3, not a combination
		/// of CasingOnly and MainTubingOnly.
		/// </summary>
		public enum FlowStatus
		{
			None = 0,
			CasingOnly = 1,
			MainTubingOnly = 2,
			SecondaryTubingOnly = 3,
			MainAndSecondaryTubingOnly = 4,
			CasingAndMainTubingOnly = 5,
			CasingAndSecondaryTubingOnly = 6,
			CasingAndBothTubings = 7,
		}
	}
}
