/*
 * Describes one end of a flow section: its measured depth, the schematic item and tubing section
 * it sits in, and which tubular string that item belongs to. Setting MD re-runs the tail-pipe test
 * passed to the constructor. Setting ParentItem copies the tubing section and its section type
 * when the item's Tag holds one.
 */
using System;
using System.Windows;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Views.Well.WellboreSchematic.FlowSectionBuilder;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic.FlowSectionBuilder
{
	public class PipesimFlowPoint
	{
		private readonly Func<double, bool> isAtOrBelowTailPipeFunc;

		private double md;

		private BaseWellboreItem parentItem;

		public BaseWellboreItem ParentItem
		{
			get
			{
				return parentItem;
			}
			set
			{
				parentItem = value;
				// When the item is null or its Tag is not a TubingSection, ParentTubingSection and
				// SectionType keep their earlier values.
				if (parentItem != null && parentItem.Tag is TubingSection tubingSection)
				{
					ParentTubingSection = tubingSection;
					SectionType = ParentTubingSection.SectionType;
				}
			}
		}

		public TubingSection ParentTubingSection { get; set; }

		public string ParentString { get; }

		public bool IsAtOrBelowTailPipe { get; private set; }

		public double MD
		{
			get
			{
				return md;
			}
			set
			{
				// The test runs on the incoming value before it is stored, so IsAtOrBelowTailPipe
				// always matches the current MD.
				IsAtOrBelowTailPipe = isAtOrBelowTailPipeFunc(value);
				md = value;
			}
		}

		public SectionType SectionType { get; set; }

		public bool ExtendsOutside { get; set; }

		public bool IsSpecialCirculationHorizontalNode { get; }

		public bool IsAtShortTubing
		{
			get
			{
				// Reads false when there is no parent item or the item has no tubular string, and
				// IsAtLongTubing does the same.
				if (parentItem?.TubularString != null)
				{
					return parentItem.TubularString.IsShortDualTubing;
				}
				return false;
			}
		}

		public bool IsAtLongTubing
		{
			get
			{
				if (parentItem?.TubularString != null)
				{
					return parentItem.TubularString.IsLongTubing;
				}
				return false;
			}
		}

		public PipesimFlowPoint(Func<double, bool> isAtOrBelowTailPipeFunc, FlowPathNode node)
		{
			this.isAtOrBelowTailPipeFunc = isAtOrBelowTailPipeFunc;
			// Without a node, IsSpecialCirculationHorizontalNode stays false.
			if (node != null)
			{
				IsSpecialCirculationHorizontalNode = node.IsSpecialCirculationHorizontalNode;
			}
		}
	}
}
