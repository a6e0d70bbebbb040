/*
 * Pairs a depth with a value that only subclasses can read, and sorts entries by depth.
 */
using System;

namespace Velroren.Ocean.UI.WellboreSchematic;

public class DepthEntry : IComparable<DepthEntry>
{
	private double depth;

	private double valueAtDepth;

	public double Depth
	{
		get
		{
			return depth;
		}
		set
		{
			depth = value;
		}
	}

	protected double Value
	{
		get
		{
			return valueAtDepth;
		}
		set
		{
			valueAtDepth = value;
		}
	}

	public DepthEntry()
	{
	}

	public DepthEntry(double depth, double value)
	{
		this.depth = depth;
		valueAtDepth = value;
	}

	public int CompareTo(DepthEntry other)
	{
		if (other == null)
		{
			return 1;
		}
		// Depths that DoubleUtil.AreClose judges close compare as equal, so near-duplicate depths
		// sort as ties.
		if (!DoubleUtil.AreClose(Depth, other.Depth))
		{
			return Depth.CompareTo(other.Depth);
		}
		return 0;
	}
}
