/*
 * Models a well flow path as an ordered list of nodes, each with a measured depth (MD) and a well
 * string, and derives lengths, flow direction, tubular-versus-annular flow and trimmed or cloned
 * paths from that order. Lengths are sums of absolute MD differences between neighbouring nodes,
 * so list order, not MD order, defines the path. IsReversed looks only at the first node, and it
 * decides whether distance to the wellhead is counted from the path's start or from its end. The
 * borehole string shortcuts read through ParentString, so a SetParentString overload must run
 * before they are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    public class EspFlowPathNode : FlowPathNode
    {
        public const double DistanceBetweenSeparatorAndEsp = 0.3;
        private bool _needOffsetPositionDueToSeparator;

        private EspFlowPathNode() : base(FlowPathNodeType.Esp) { }

        public EspFlowPathNode(Equipment equip, WellString owner, FlowPathNode parent)
            : base(equip, owner, parent, FlowPathNodeType.Esp) { }

        /// <summary>
        /// Returns a fresh ESP node built with the private parameterless constructor and copies
        /// only the separator-offset flag from this node.
        /// </summary>
        protected override FlowPathNode CreateNew()
        {
            EspFlowPathNode node = new EspFlowPathNode();
            node.NeedOffsetPositionDueToSeparator = this.NeedOffsetPositionDueToSeparator;
            return node;
        }

        public bool NeedOffsetPositionDueToSeparator
        {
            get { return _needOffsetPositionDueToSeparator; }
            set { _needOffsetPositionDueToSeparator = value; }
        }
    }

    public class FlowPath : List<FlowPathNode>
    {
        private FlowPathType _flowType;
        private bool _canTailPipeFlow;

        public FlowPathType FlowType
        {
            get { return _flowType; }
            private set { _flowType = value; }
        }

        public bool CanTailPipeFlow
        {
            get { return _canTailPipeFlow; }
            set { _canTailPipeFlow = value; }
        }

        private WellString _parentString;
        public WellString ParentString
        {
            get { return _parentString; }
            private set { _parentString = value; }
        }

        /// <summary>
        /// A path whose first node is a tubing node counts as reversed, meaning its start is the
        /// wellhead end; an empty path is never reversed.
        /// </summary>
        public bool IsReversed
        {
            get
            {
                if (this.Count == 0)
                {
                    return false;
                }
                return this[0] is TubingFlowPathNode;
            }
        }

        private readonly WellStringTopBottomHelper _wellStringTopBottomHelper;
        public FlowPath(WellStringTopBottomHelper wellStringTopBottomHelper)
        {
            _wellStringTopBottomHelper = wellStringTopBottomHelper;
        }

        public WellStringTopBottomHelper WellStringTopBottomHelper
        {
            get { return _wellStringTopBottomHelper; }
        }

        public IEnumerable<FlowPathNode> ValidNodes
        {
            // Where is deferred, so the result reflects the list's contents at the moment it is
            // enumerated.
            get { return this.Where(f => !f.IsVirtualNode); }
        }

        private bool _isCirculation;
        public bool IsCirculation
        {
            get { return _isCirculation; }
            set { _isCirculation = value; }
        }

        private bool _hasFlowUnitWithinShortLongRange;
        public bool HasFlowUnitWithinShortLongRange
        {
            get { return _hasFlowUnitWithinShortLongRange; }
            set { _hasFlowUnitWithinShortLongRange = value; }
        }

        /// <summary>
        /// Back-and-forth movement adds up because each step is taken as an absolute value: MDs
        /// 100, 250, 250, 180 give 150 + 0 + 70 = 220. Zero or one node gives 0.
        /// </summary>
        public double GetTotalLength()
        {
            double ret = 0;
            if (Count <= 1)
                return ret;
            for (var i = 0; i < this.Count - 1; i++)
            {
                ret += Math.Abs(this[i].MD - this[i + 1].MD);
            }
            return ret;
        }

        /// <summary>
        /// Compares with the == operator rather than the Equals used by IndexOf, and returns -1
        /// when the node is absent.
        /// </summary>
        public int GetNodePosition(FlowPathNode node)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i] == node)
                {
                    return i;
                }
            }
            return -1;
        }

        public FlowPathNode LastNode
        {
            get { return Count > 0 ? this[Count - 1] : null; }
        }

        /// <summary>
        /// ParentString is null until SetParentString runs, so this and the other borehole
        /// shortcuts fail before then.
        /// </summary>
        public WellString CasingString
        {
            get { return ParentString.Borehole.CasingWellString; }
        }

        public WellString TubingOneString
        {
            get { return ParentString.Borehole.TubingWellString; }
        }

        public WellString TubingTwoString
        {
            get { return ParentString.Borehole.SecondaryTubingWellString; }
        }

        public bool IsDualString
        {
            get { return CasingString.IsDualString; }
        }

        public bool IsConcentricString
        {
            get { return CasingString.IsConcentricTubing; }
        }

        public bool IsDualOrConcentric
        {
            get { return IsDualString || IsConcentricString; }
        }

        /// <summary>
        /// Takes the first node in path order whose equipment string is a tubing section, and falls
        /// back to the borehole's primary tubing string when none qualifies.
        /// </summary>
        public WellString TubingWellString
        {
            get
            {
                FlowPathNode node = this.FirstOrDefault(n => n.EquipmentWellString != null && n.EquipmentWellString.TubingSectionsType == TubingSectionsType.Tubing);
                if (node == null)
                {
                    return this.TubingOneString;
                }
                else
                {
                    return node.EquipmentWellString;
                }
            }
        }

        private WellString _referencedTubingString;
        public WellString ReferencedTubingString
        {
            get { return _referencedTubingString; }
            set { _referencedTubingString = value; }
        }

        /// <summary>
        /// For empty casing–tubing flow, the last non-null node string in path order wins.
        /// Otherwise only tubing nodes count, and the one with the smallest MD wins: tubing nodes
        /// at MD 900 and 300 select the string of the node at 300. With no candidate, ParentString
        /// becomes null.
        /// </summary>
        public void SetParentString(FlowPathType flowPathType)
        {
            FlowType = flowPathType;
            if (FlowType == FlowPathType.EmptyCasingTubingFlow)
            {
                IEnumerable<WellString> wellStrings = from n in this where n.ParentString != null select n.ParentString;
                ParentString = wellStrings.LastOrDefault();
            }
            else
            {
                ParentString = (from n in this.OfType<TubingFlowPathNode>() where n.ParentString != null orderby n.MD select n.ParentString).FirstOrDefault();
            }
        }

        public void SetParentString(WellString ws, FlowPathType flowPathType)
        {
            FlowType = flowPathType;
            ParentString = ws;
        }

        /// <summary>
        /// Sums the segments from the first node up to the given node: for MDs 100, 250, 180 and
        /// the third node, 150 + 70 = 220. A node not in the path yields NaN.
        /// </summary>
        public double GetMeasuredLengthFromStartNode(FlowPathNode node)
        {
            int index = IndexOf(node);
            if (index < 0)
            {
                return double.NaN;
            }
            else
            {
                double length = 0;
                for (int i = 0; i < index; i++)
                {
                    length += Math.Abs(this[i].MD - this[i + 1].MD);
                }
                return length;
            }
        }

        public double GetMeasuredLengthToWellHead(FlowPathNode node)
        {
            int index = IndexOf(node);
            if (index < 0)
            {
                return double.NaN;
            }
            else if (this.Count == 0)
            {
                return double.NaN;
            }
            else
            {
                double length = 0;
                // A reversed path is summed from its start up to the node, and any other path from
                // its end back to the node. With MDs 3000, 2000, 0 in a non-reversed path, the
                // middle node gives |0 − 2000| = 2000.
                if (this.IsReversed)
                {
                    for (int i = 0; i < index; i++)
                    {
                        length += Math.Abs(this[i].MD - this[i + 1].MD);
                    }
                    return length;
                }
                else
                {
                    for (int i = this.Count - 1; i > index; i--)
                    {
                        length += Math.Abs(this[i].MD - this[i - 1].MD);
                    }
                    return length;
                }
            }
        }

        private bool? _isFlowUp;
        public bool? IsFlowUp
        {
            get { return _isFlowUp; }
            set { _isFlowUp = value; }
        }

        /// <summary>
        /// A set IsFlowUp overrides everything. Otherwise the first later node at a clearly
        /// different MD decides, and flow is up when it is shallower: 1500 then 1200 gives true.
        /// Failing that, earlier nodes are scanned backward, and up means the earlier node is
        /// deeper. A node not in the path, or no node at a different MD, gives null.
        /// </summary>
        public bool? GetFlowDirectionFromNode(FlowPathNode node)
        {
            bool? directionIsUp = this.IsFlowUp;
            if (directionIsUp != null)
            {
                return this.IsFlowUp;
            }

            var index = this.IndexOf(node);
            if (index == -1)
            {
                return null;
            }

            for (int i = index + 1; i < this.Count(); i++)
            {
                var nextNode = this[i];
                if (!DataHelper.AlmostEqual(nextNode.MD, node.MD))
                {
                    return node.MD > nextNode.MD;
                }
            }
            for (int i = index - 1; i > 0; i--)
            {
                var previousNode = this[i];
                if (!DataHelper.AlmostEqual(previousNode.MD, node.MD))
                {
                    return node.MD < previousNode.MD;
                }
            }

            return null;
        }

        public TubularFlowType GetFlowTypeFromNode(FlowPathNode node)
        {
            var index = this.IndexOf(node);
            if (index == -1)
            {
                return TubularFlowType.enNoFlow;
            }
            else if (index == this.Count - 1)
            {
                // The final node has no successor, so its own string decides: annular when that
                // string is not valid tubing, tubular otherwise.
                if (!node.ParentString.IsValidTubing)
                {
                    return TubularFlowType.enAnnularFlow;
                }
                else
                {
                    return TubularFlowType.enTubularFlow;
                }
            }
            else
            {
                // Nodes at the same MD are stepped over and become previousNode. The first later
                // node at a different MD on previousNode's string decides by that string's tubing
                // validity. Nodes on another string are passed over without moving previousNode,
                // and NoFlow results if no node matches.
                var previousNode = node;
                for (int i = index + 1; i < this.Count(); i++)
                {
                    var nextNode = this[i];
                    if (DataHelper.AlmostEqual(nextNode.MD, previousNode.MD))
                    {
                        previousNode = nextNode;
                        continue;
                    }

                    if (!DataHelper.AlmostEqual(previousNode.MD, nextNode.MD) && previousNode.ParentString == nextNode.ParentString)
                    {
                        if (!previousNode.ParentString.IsValidTubing)
                        {
                            return TubularFlowType.enAnnularFlow;
                        }
                        else
                        {
                            return TubularFlowType.enTubularFlow;
                        }
                    }
                }
                return TubularFlowType.enNoFlow;
            }
        }

        public FlowPathNode GetLastFlowSourceNode()
        {
            // Returns the perforation node nearest the end of the path, or null when it has none.
            return this.LastOrDefault(x => x is PerforationFlowPathNode);
        }

        public FlowPath Trim(double measuredLengthAtStartNode, double measuredLenngthAtEndNode)
        {
            // Only the helper and the tubing-string reference are carried over; flow type, parent
            // string and the flags keep their defaults.
            var ret = new FlowPath(this.WellStringTopBottomHelper);
            ret.ReferencedTubingString = this.ReferencedTubingString;

            if (this.Count == 0)
            {
                return ret;
            }

            var totalLength = this.GetTotalLength();
            // When both bounds exceed the total length, no node can lie in range.
            if (totalLength < measuredLengthAtStartNode && totalLength < measuredLenngthAtEndNode)
            {
                return ret;
            }

            if (this.Count == 1)
            {
                if (IsWithinRange(this[0], measuredLengthAtStartNode, measuredLenngthAtEndNode))
                {
                    ret.Add(this[0]);
                }
                return ret;
            }

            // Starts from a full copy, strips nodes from the front up to the first in-range node,
            // then from the back up to the last in-range one. The first loop never removes the
            // last node and the second never checks the first, and everything between the two kept
            // ends stays.
            ret.AddRange(this);
            for (var i = 0; i < this.Count - 1; i++)
            {
                if (IsWithinRange(this[i], measuredLengthAtStartNode, measuredLenngthAtEndNode))
                {
                    break;
                }
                ret.Remove(this[i]);
            }
            if (ret.Count == 0)
            {
                return ret;
            }
            for (var i = this.Count - 1; i > 0; i--)
            {
                if (IsWithinRange(this[i], measuredLengthAtStartNode, measuredLenngthAtEndNode))
                {
                    break;
                }
                ret.Remove(this[i]);
            }
            return ret;
        }
        /// <summary>
        /// Uses the distance to the wellhead, inclusive at both bounds and independent of their
        /// order: bounds 500 and 200 accept a node at 300, just as 200 and 500 do.
        /// </summary>
        private bool IsWithinRange(FlowPathNode node, double startLength, double endLength)
        {
            var result = GetMeasuredLengthToWellHead(node);
            if (startLength < endLength)
            {
                return startLength <= result && result <= endLength;
            }
            else
            {
                return startLength >= result && result >= endLength;
            }
        }

        /// <summary>
        /// Each node is cloned, while ParentString, ReferencedTubingString and the helper are the
        /// same references as in the original.
        /// </summary>
        public FlowPath Clone()
        {
            var ret = new FlowPath(this.WellStringTopBottomHelper);
            foreach (var node in this)
            {
                ret.Add(node.Clone());
            }

            ret.ParentString = this.ParentString;
            ret.FlowType = this.FlowType;
            ret.CanTailPipeFlow = this.CanTailPipeFlow;
            ret.IsFlowUp = this.IsFlowUp;
            ret.IsCirculation = this.IsCirculation;
            ret.HasFlowUnitWithinShortLongRange = this.HasFlowUnitWithinShortLongRange;
            ret.ReferencedTubingString = this.ReferencedTubingString;
            return ret;
        }

        /// <summary>
        /// Aligns both paths at their last nodes and walks backward; each node must match its
        /// counterpart in MD, well string and parent object, which must be both null or the same
        /// object. For 3 nodes against 5, this[2] is compared with path[4] down to this[0] with
        /// path[2]. A longer path is never covered, and an empty one always is.
        /// </summary>
        public bool IsCoveredby(FlowPath path)
        {
            if (this.Count > path.Count)
            {
                return false;
            }

            for (var i = 0; i < this.Count; i++)
            {
                var nodeThis = this[this.Count - 1 - i];
                var nodeOther = path[path.Count - 1 - i];
                if (!DataHelper.AlmostEqual(nodeThis.MD, nodeOther.MD) || nodeThis.ParentString != nodeOther.ParentString)
                {
                    return false;
                }

                if (DataHelper.IsNullObject(nodeThis.ParentObject) != DataHelper.IsNullObject(nodeOther.ParentObject))
                {
                    return false;
                }

                if (!DataHelper.IsNullObject(nodeThis.ParentObject) && nodeThis.ParentObject != nodeOther.ParentObject)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
