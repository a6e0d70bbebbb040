/*
 * Captures a wellbore item's depth span, heights and no-bending flag as a mapping constraint,
 * sorted by its given order.
 */
using System;

namespace Velroren.Ocean.UI.WellboreSchematic;

internal class DepthConstraint : IComparable<DepthConstraint>
{
	public double Order;

	public double TopDepth;

	public double BottomDepth;

	public double DesiredHeight;

	public double MinHeight;

	public bool IsNoBending;

	public DepthConstraint(BaseWellboreItem item, double order)
	{
		// A null item leaves both depths at zero, which the depth mapping treats as the zero-depth
		// marker.
		if (item != null)
		{
			TopDepth = item.TopDepth;
			BottomDepth = item.BottomDepth;
			DesiredHeight = item.DesiredSize.Height;
			MinHeight = item.MinHeight;
			IsNoBending = item.IsNoBending;
		}
		Order = order;
	}

	public int CompareTo(DepthConstraint other)
	{
		if (other == null)
		{
			return 1;
		}
		return Order.CompareTo(other.Order);
	}

	public override string ToString()
	{
		return "Top = " + TopDepth.ToString() + " Bottom = " + BottomDepth.ToString();
	}
}
