/*
 * Pairs a source flow point and a sink flow point into one named section of a flow path. Its
 * orientation comes from comparing the two measured depths with DataHelper.AlmostEqual: depths
 * that are almost equal make the section horizontal, and any others make it vertical.
 * NeedCalculateSessionOffset checks whether one end lies off tubing while the other lies on a
 * given kind of tubing. It also reports which end that is.
 */
using System.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic.FlowSectionBuilder
{
	[DebuggerDisplay("{DebuggerDisplay()}")]
	public class PipesimFlowSection
	{
		public enum FlowPointType
		{
			Unknown = -1,
			Source,
			Sink
		}

		public PipesimFlowPoint FlowSource { get; set; }

		public PipesimFlowPoint FlowSink { get; set; }

		public string Name { get; set; }

		public bool IsFlowing { get; set; }

		public bool IsFlowHorizontal => DataHelper.AlmostEqual(FlowSource.MD, FlowSink.MD);

		public bool IsFlowVertical => !IsFlowHorizontal;

		public bool IsSectionForShortTubing
		{
			get
			{
				// True when either end is on short dual tubing. A null or non-short source falls
				// through to the sink, and a null sink gives false.
				if (FlowSource == null || !FlowSource.IsAtShortTubing)
				{
					if (FlowSink != null)
					{
						return FlowSink.IsAtShortTubing;
					}
					return false;
				}
				return true;
			}
		}

		private PipesimFlowSection()
		{
		}

		private PipesimFlowSection(string name)
			: this()
		{
			Name = name;
		}

		public PipesimFlowSection(string name, PipesimFlowPoint flowSource, PipesimFlowPoint flowSink)
			: this(name)
		{
			FlowSource = flowSource;
			FlowSink = flowSink;
		}

		/// <summary>
		/// Returns (false, Unknown) unless both points, their parent items and their tubular
		/// strings exist. When isForSecondTubing is true, the other end must be on short dual
		/// tubing. Otherwise, the other end must be on tubing that is not short dual. The returned
		/// end is the one whose string is not tubing. For example, a source on a non-tubing string
		/// and a sink on short dual tubing give (true, Source) in the default mode.
		/// </summary>
		public (bool, FlowPointType) NeedCalculateSessionOffset(bool isForSecondTubing = true)
		{
			if (FlowSource == null || FlowSink == null)
			{
				return (false, FlowPointType.Unknown);
			}
			if (FlowSink.ParentItem == null || FlowSource.ParentItem == null)
			{
				return (false, FlowPointType.Unknown);
			}
			if (FlowSink.ParentItem.TubularString == null || FlowSource.ParentItem.TubularString == null)
			{
				return (false, FlowPointType.Unknown);
			}
			if (isForSecondTubing)
			{
				if (!FlowSource.ParentItem.TubularString.IsTubing && FlowSink.ParentItem.TubularString.IsShortDualTubing)
				{
					return (true, FlowPointType.Source);
				}
				if (!FlowSink.ParentItem.TubularString.IsTubing && FlowSource.ParentItem.TubularString.IsShortDualTubing)
				{
					return (true, FlowPointType.Sink);
				}
			}
			else
			{
				if (!FlowSource.ParentItem.TubularString.IsTubing && FlowSink.ParentItem.TubularString.IsTubing && !FlowSink.ParentItem.TubularString.IsShortDualTubing)
				{
					return (true, FlowPointType.Source);
				}
				if (!FlowSink.ParentItem.TubularString.IsTubing && FlowSource.ParentItem.TubularString.IsTubing && !FlowSource.ParentItem.TubularString.IsShortDualTubing)
				{
					return (true, FlowPointType.Sink);
				}
			}
			return (false, FlowPointType.Unknown);
		}

		public string DebuggerDisplay()
		{
			// Both points must be set, because each MD is read directly.
			return $"From {FlowSource.MD} To {FlowSink.MD}";
		}
	}
}
