/*
 * Represents a point on a tubing string at a given MD with no equipment behind it. FindChildren
 * does nothing for a stopping node and sends a parentless node to next legs. A sink with a parent
 * stops there; any other node is marked to update neighbours as a split for the source and gets
 * its legs by comparing its depth with its parent's.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    public partial class TubingFlowPathNode : FlowPathNode
    {
      private TubingFlowPathNode()
        : base(FlowPathNodeType.Tubing)
      {
      }

      public TubingFlowPathNode(WellString owner, FlowPathNode parent, double md)
        : base(null, owner, parent, FlowPathNodeType.Tubing)
      {
        MD = md;
      }
      
      internal override void FindChildren(List<FlowPathNode> previousLegs, List<FlowPathNode> nextLegs, Dictionary<FlowPathNode, bool> visited,
        bool useWellStringFlowBoundaries, WellStringTopBottomHelper wellStringTopBottomHelper)
      {
        if (FlowEffect == FlowEffectType.enFlowStop)
        {
          return;
        }
        if (ParentNode == null)
        {
          AddToNextLegs = true;
        }
        else
        {
          // A sink reached from a parent ends the traversal here without exploring neighbours.
          if(FlowEffect == FlowEffectType.enFlowSink)
            return;

          UpdateNeighborsAsSplitForSource = true;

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
        }

        ExploreNeighborsAndAddChildren(previousLegs, nextLegs, visited, useWellStringFlowBoundaries, wellStringTopBottomHelper);
      }

      protected override FlowPathNode CreateNew()
      {
        return new TubingFlowPathNode();
      }
    }
}
