/*
 * Models a perforation as a flow source node in a well's flow path graph, holding its top and
 * bottom measured depths. From these depths it derives the node's position relative to tubing and
 * tail pipe and, in dual-string boreholes, where active casing packers sit. Splitting produces
 * sub-interval nodes whose MD is the interval midpoint and whose ends may be tied to split
 * equipment. Clone copies every perforation-specific property onto the instance made by CreateNew.
 * Depth queries treat a distributed completion as the interval TopPerf..BottomPerf and any other
 * completion as the single depth TopPerf.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
  [PublicAPI]
  public partial class PerforationFlowPathNode : FlowPathNode
  {
    /// <summary>
    /// Result of GetPosition; InGap is also its fallback when there is no usable tubing or no tail
    /// pipe.
    /// </summary>
    public enum PerforationPositionType
    {
        InAnnulus,
        InGap,
        InTailPipe,
        BelowTailPipe
    }

    /// <summary>
    /// Result of GetPackerPositionForPerforationInDualCompletion. OnlyAbove means every qualifying
    /// packer is shallower than BottomPerf, OnlyBelow means every one is deeper than TopPerf, and
    /// None means no borehole or no qualifying packer.
    /// </summary>
    public enum PackerPositionForPerforation
    {
        None,
        OnlyAbove,
        OnlyBelow,
        AboveAndBelow,
        ExistAbove,
        ExistBelow,
        UnSpecified,
    }

    private PerforationFlowPathNode()
      : base(FlowPathNodeType.Perforation)
    {
    }

    public WellString Tubing { get; private set; }

    /// <summary>
    /// The depths are set before GetPosition runs because it reads TopPerf and BottomPerf.
    /// </summary>
    public PerforationFlowPathNode(Perforation perf, WellString owner, FlowPathNode parent, WellString tubing)
      : base(perf, owner, parent, FlowPathNodeType.Perforation)
    {
      FlowEffect = FlowEffectType.enFlowSource;
      TopPerf = perf.Location.DownholeLocation.TopMeasuredDepth;
      BottomPerf = perf.Location.DownholeLocation.BottomMeasuredDepth;

      // A completion that is not distributed collapses to a zero-length interval at its top depth,
      // so later range tests treat it as one point.
      if (!perf.IsDistributedCompletion())
      {
        BottomPerf = TopPerf;
      }

      PerforationName = perf.Name;
      Tubing = tubing;
      PositionType = GetPosition(tubing);
      Perforation = perf;
    }

    /// <summary>
    /// Only distributed completion nodes can contain a depth; a point node returns false even for a
    /// depth equal to TopPerf.
    /// </summary>
    public bool IsDepthWithin(double depth)
    {
      if (IsDistributedCompletionNode == false)
      {
        return false;
      }

      var md = new DoubleRange(TopPerf, BottomPerf);
      return md.IsWithin(depth);
    }

    public PerforationPositionType PositionType { get; private set; }
    public Perforation Perforation { get; private set; }

    protected override string Display()
    {
      return ToString() + @"PerforationName" + PerforationName;
    }

    /// <summary>
    /// True only when the perforation lies within the dual-string section and no active casing
    /// packer with a valid depth lies inside that section.
    /// </summary>
    public bool IsBetweenShortAndLongStringsWithoutPacker()
    {
      Borehole borehole;
      var ok = TryGetBorehole(out borehole);
      if (ok == false) return false;

      return GetPackerPositionForPerforationInDualCompletion(borehole) == PackerPositionForPerforation.None;
    }

    /// <summary>
    /// Accepts both OnlyBelow, where every packer is deeper than TopPerf, and ExistBelow.
    /// </summary>
    public bool IsBetweenShortAndLongStringsWithPackerBelowPerforation()
    {
        Borehole borehole;
        var ok = TryGetBorehole(out borehole);
        if (ok == false)
            return false;
    
        var pos = GetPackerPositionForPerforationInDualCompletion(borehole);
        return pos == PackerPositionForPerforation.ExistBelow || pos == PackerPositionForPerforation.OnlyBelow;
    }

    /// <summary>
    /// Fails when there is no parent string, or when TopPerf (and for distributed nodes also
    /// BottomPerf) is outside the dual-string depth range; in that second case the borehole is
    /// still returned.
    /// </summary>
    bool TryGetBorehole(out Borehole borehole)
    {
        if (ParentString == null)
        {
            borehole = null;
            return false;
        }

        borehole = ParentString.Borehole;
        var ok = borehole.IsDepthWithinDualStrings(TopPerf);
        if (IsDistributedCompletionNode)
            ok = ok && borehole.IsDepthWithinDualStrings(BottomPerf);

        return ok;
    }

    /// <summary>
    /// The first matching case wins: None, OnlyAbove, OnlyBelow, then the mixed cases. With TopPerf
    /// 2000 and BottomPerf 2050, packers at 1900 and 2100 fail both All tests, then 1900 counts as
    /// above and 2100 as below, giving AboveAndBelow.
    /// </summary>
    PackerPositionForPerforation GetPackerPositionForPerforationInDualCompletion(Borehole borehole)
    {
      var bh = borehole;
      if (bh == null)
      {
        return PackerPositionForPerforation.None;
      }

      var packersInCasingString = bh
        .CasingWellString
        .DownholeEquipment
        .OfType<Packer>()
        .Where(p => p.IsActive && p.Location.Depth.IsNotNaN() && borehole.IsDepthWithinDualStrings(p.Location.Depth))
        .ToList();

      if (!packersInCasingString.Any())
      {
        return PackerPositionForPerforation.None;
      }

      // A packer inside the interval, such as 2020 for 2000..2050, counts as above here because
      // the test is against BottomPerf.
      if (packersInCasingString.All(p => p.Location.Depth.AlmostLessThan(BottomPerf)))
      {
        return PackerPositionForPerforation.OnlyAbove;
      }

      if (packersInCasingString.All(p => p.Location.Depth.AlmostGreaterThan(TopPerf)))
      {
        return PackerPositionForPerforation.OnlyBelow;
      }

      var exitsAbove = packersInCasingString.Any(p => p.Location.Depth.AlmostLessThan(BottomPerf));
      var existsBelow = packersInCasingString.Any(p => p.Location.Depth.AlmostGreaterThan(TopPerf));

      if (exitsAbove && existsBelow)
      {
        return PackerPositionForPerforation.AboveAndBelow;
      }

      if (exitsAbove)
      {
        return PackerPositionForPerforation.ExistAbove;
      }

      if (existsBelow)
      {
        return PackerPositionForPerforation.ExistBelow;
      }

      return PackerPositionForPerforation.UnSpecified;
    }

    public Equipment TopSplitEquipment { get; private set; }
    public Equipment BottomSplitEquipment { get; private set; }

    /// <summary>
    /// The null guard matters because an unsplit node has both split fields null and
    /// ReferenceEquals(null, null) is true. Matching is by identity, not by name.
    /// </summary>
    public bool ContainsSplitEquipment(Equipment equipment)
    {
        if (equipment == null)
        {
            return false;
        }
        return ReferenceEquals(equipment, TopSplitEquipment) || ReferenceEquals(equipment, BottomSplitEquipment);
    }

    /// <summary>
    /// Split pieces report an end rather than the midpoint: piece index 0 gives BottomPerf and
    /// every other index gives TopPerf.
    /// </summary>
    public override double CalculatedMd()
    {
      if (IsSplit == false)
      {
        return MD;
      }

      return IndexSplit == 0 ? BottomPerf : TopPerf;
    }

    /// <summary>
    /// For distributed nodes only the two ends are tested, so an interval 50..250 against a range
    /// 100..200 returns false.
    /// </summary>
    public override bool IsWithinRange(DoubleRange range)
    {
      if (IsDistributedCompletionNode)
      {
        return range.IsWithin(TopPerf) || range.IsWithin(BottomPerf);
      }
      return range.IsWithin(MD);
    }

    /// <summary>
    /// A node without a parent returns without exploring. The strict comparisons run first, so both
    /// legs are chosen only when neither depth is strictly smaller.
    /// </summary>
    internal override void FindChildren(List<FlowPathNode> previousLegs, List<FlowPathNode> nextLegs, Dictionary<FlowPathNode, bool> visited,
      bool useWellStringFlowBoundaries, WellStringTopBottomHelper wellStringTopBottomHelper)
    {
      if (ParentNode == null)
      {
        return;
      }

      if (ParentNode.MD < MD)
      {
        AddToNextLegs = true;
      }
      else if (ParentNode.MD > MD)
      {
        AddToPreviousLegs = true;
      }
      else if (ParentNode.MD.AlmostEqual(MD))
      {
        AddToPreviousLegs = true;
        AddToNextLegs = true;
      }
      ExploreNeighborsAndAddChildren(previousLegs, nextLegs, visited, useWellStringFlowBoundaries, wellStringTopBottomHelper);
    }

    /// <summary>
    /// Writes the name, both depths scaled by 3.281 and the split equipment names to the console,
    /// using an empty string for missing equipment.
    /// </summary>
    public void DisplaySplits()
    {
      var top = TopSplitEquipment == null ? @"" : TopSplitEquipment.Name;
      var bottom = BottomSplitEquipment == null ? @"" : BottomSplitEquipment.Name;
      Console.WriteLine(string.Format(@"Split {0}. Top {1} ({2})  Bottom {3} ({4})",
        PerforationName, TopPerf*3.281, BottomPerf*3.281, top, bottom));
    }



    public double TopPerf { get; private set; }

    public double BottomPerf { get; private set; }

    /// <summary>
    /// Defaults to 1 for nodes not made by splitting; it affects CalculatedMd only when IsSplit is
    /// true.
    /// </summary>
    public int IndexSplit { get; private set; } = 1;

    public bool IsSplit { get; private set; }

    public string PerforationName { get; set; }

    /// <summary>
    /// Puts MD at the middle of the interval, so 2000..2050 gives 2025.
    /// </summary>
    private void Adjust_MD_WithRespectToTopBottomPerf()
    {
      MD = TopPerf + (BottomPerf - TopPerf) / 2;
    }

    protected override FlowPathNode CreateNew()
    {
      return new PerforationFlowPathNode();
    }

    /// <summary>
    /// Throws ArgumentNullException when the base clone is not a PerforationFlowPathNode.
    /// Perforation, Tubing and the split equipment are assigned, so the clone and the source refer
    /// to the same objects.
    /// </summary>
    internal override FlowPathNode Clone()
    {
      var node = base.Clone() as PerforationFlowPathNode;
      if (node == null)
        throw new ArgumentNullException();
      node.TopPerf = TopPerf;
      node.BottomPerf = BottomPerf;
      node.PerforationName = PerforationName;
      node.Perforation = Perforation;
      node.IsSplit = IsSplit;
      node.IndexSplit = IndexSplit;
      node.TopSplitEquipment = TopSplitEquipment;
      node.BottomSplitEquipment = BottomSplitEquipment;
      node.PositionType = PositionType;
      node.Tubing = Tubing;
      return node;
    }

    /// <summary>
    /// Builds a piece with no parent node and returns null when top and bottom are almost equal.
    /// The one-based index is appended to the name, so index 0 of "P1" becomes "P1 1". Split
    /// equipment is looked up by the exact top and bottom depths and stays null when absent. The
    /// position is computed again for the new depths.
    /// </summary>
    public static PerforationFlowPathNode SplitPerforationFlowPathNode(Perforation perf, WellString owner, WellString tubing, double top, double bottom, int splitIndex,
      Dictionary<double,Equipment> splitMap)
    {
      var newNode = new PerforationFlowPathNode(perf, owner, null, tubing);
      if (top.AlmostEqual(bottom))
      {
        return null;
      }
      newNode.TopPerf = top;
      newNode.BottomPerf = bottom;
      newNode.IsSplit = true;
      newNode.IndexSplit = splitIndex;

      newNode.PerforationName = string.Format(@"{0} {1}", newNode.PerforationName, newNode.IndexSplit + 1);
      newNode.Adjust_MD_WithRespectToTopBottomPerf();
      splitMap.TryGetValue(top, out var topSplitEquipment);
      newNode.TopSplitEquipment = topSplitEquipment;
      splitMap.TryGetValue(bottom, out var bottomSplitEquipment);
      newNode.BottomSplitEquipment = bottomSplitEquipment;
      newNode.PositionType = newNode.GetPosition(tubing);

      return newNode;
    }

    /// <summary>
    /// Returns the interval end on the far side from the connected node: for 2000..2050, a node at
    /// 2100 gives 2000 and a node at 1900 gives 2050. Point nodes return MD.
    /// </summary>
    public double GetFlowingJunctionDepth(double connectedNodeDepth)
    {
      if (IsDistributedCompletionNode == false)
      {
        return MD;
      }

      if (connectedNodeDepth.AlmostGreaterThanOrEqualTo(BottomPerf))
      {
        return TopPerf;
      }

      return BottomPerf;
    }

    /// <summary>
    /// Compares depths with the tubing-only length and with the first tail pipe of the borehole's
    /// tubing string. Take tubing length 1500, tail top 1600 and tail string length 1800:
    /// 1550..1580 is InGap, 1650..1700 is InTailPipe and 1700..1900 is BelowTailPipe.
    /// </summary>
    public PerforationPositionType GetPosition(WellString tubing)
    {
      if (!(ParentObject is Perforation) || tubing == null || !tubing.IsValidTubing)
      {
        return PerforationPositionType.InGap;
      }

      var lengthTubing = tubing.CalcTotalLengthTubingOnly();
      var firstTail = ParentString.Borehole.TubingWellString.FirstTailPipe;
      // Both ends must be within the tubing length; an interval crossing it, such as 1400..1550,
      // falls through to the tail pipe checks.
      if (TopPerf.AlmostLessThanOrEqualTo(lengthTubing) && BottomPerf.AlmostLessThanOrEqualTo(lengthTubing))
      {
        return PerforationPositionType.InAnnulus;
      }

      if (firstTail == null)
      {
        return PerforationPositionType.InGap;
      }

      // The tail pipe string's total length serves as the deepest limit for InTailPipe.
      var length = firstTail.WellString.CalcTotalLengthTailPipeString();
      var tailTop = firstTail.TopMeasuredDepth;
      var areGaps = BottomPerf.AlmostLessThanOrEqualTo(tailTop);
      if (areGaps)
      {
        return PerforationPositionType.InGap;
      }
      else if (TopPerf.AlmostGreaterThanOrEqualTo(tailTop) && BottomPerf.AlmostLessThanOrEqualTo(length))
      {
        return PerforationPositionType.InTailPipe;
      }

      return PerforationPositionType.BelowTailPipe;
    }
  }
}
