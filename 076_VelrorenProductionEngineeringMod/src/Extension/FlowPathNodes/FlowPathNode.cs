using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using JetBrains.Annotations;


namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    /// <summary>
    /// This class is used to describe a node inside a path set within a well string.
    /// </summary>
    [DebuggerDisplay("{Display()}")]
    public abstract class FlowPathNode :
        IComparable
    {
        #region Protected properties


        double _md;
        /// <summary>
        /// This property is used to store the MD of the node.
        /// </summary>
        public virtual double MD
        {
            get
            {
                return _md;
            }

            internal set
            {
                _md = value;
            }
        }

        /// <summary>
        /// This method is used to get a display of the node.
        /// </summary>
        /// <returns></returns>
        protected virtual string Display()
        {
            string name = ParentObject == null ? string.Empty : ParentObject.Name;
            return this.ToString() + "-" + name;
        }

        /// <summary>
        /// This property is used to check if it's a virtual node.
        /// </summary>
        public bool IsVirtualNode { get { return this.VirtualStatus != NodeVirtualStatus.None; } }


        /// <summary>
        /// This property is used to check if it's a calculation virtual node.	
        /// </summary>
        public bool IsVirtualCalculationNode { get { return this.VirtualStatus == NodeVirtualStatus.Calculation;  } }


        NodeVirtualStatus _virtualStatus;
        /// <summary>
        /// This property is used to store the type of virtual node.
        /// </summary>
        public NodeVirtualStatus VirtualStatus
        {
            get
            {
                return _virtualStatus;
            }
            set
            {
                _virtualStatus = value;
            }
        }

        NamedItem _parentObject;
        /// <summary>
        /// This property is used to store the object that created this node (Equipment or Measurement).
        /// </summary>
        public NamedItem ParentObject
        {
            get
            {
                return _parentObject;
            }
            internal set
            {
                _parentObject = value;
            }
        }

        WellString _equipmentWellString = null;
        /// <summary>
        /// This property is used to store the wellstring of the equipment this node is based on
        /// </summary>
        public WellString EquipmentWellString
        {
            get
            {
                if (_equipmentWellString == null)
                {
                    var equip = ParentObject as Equipment;
                    if ((object)equip != null)
                    {
                        _equipmentWellString = equip.WellString;
                    }
                }
                return _equipmentWellString;
            }
        }

        WellString _parentString;
        /// <summary>
        /// This property is used to store the WellString object of the node.
        /// </summary>
        public WellString ParentString
        {
            get
            {
                return _parentString;
            }
            internal set
            {
                _parentString = value;
            }
        }

        FlowEffectType _flowEffect;
        /// <summary>
        /// This property is used to store the flow effect of the node.
        /// </summary>
        public FlowEffectType FlowEffect
        {
            get
            {
                return _flowEffect;
            }
            internal set
            {
                _flowEffect = value;
            }
        }

        FlowPathNode _parentNode;
        /// <summary>
        /// This property is used to store the parent node of the node.
        /// </summary>
        public FlowPathNode ParentNode
        {
            get
            {
                return _parentNode;
            }
            internal set
            {
                _parentNode = value;
            }
        }

        /// <summary>
        /// This method is used to allow to detect if node can be used to re-calculate internal MD of the sourcewells.
        /// </summary>
        public virtual double CalculatedMd()
        {
            return MD;
        }
        #endregion

        #region Public properties

        bool _isSpecialCirculationHorizontalNode;
        /// <summary>
        /// This property is used to detect that the typage of the node is that the node will be used to apply to node + 1 the 
        /// well deviation and then to solve horizontal length differently for the circulation technology.
        /// This typage is specific for Circulation Technology.
        /// Please do not assign it to the first node or the last node of the well
        /// Please assign it to a node within the ESP completed hole length (not for a DTS node)
        /// </summary>
        public bool IsSpecialCirculationHorizontalNode
        {
            get { return _isSpecialCirculationHorizontalNode; }
            set { _isSpecialCirculationHorizontalNode = value; }
        }

        /// <summary>
        /// This method is used to check to see if the equipment is within the range
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public virtual bool IsWithinRange(DoubleRange range)
        {
            return range.IsWithin(MD);
        }

        bool _ignoreCheck = false;
        /// <summary>
        /// This property is used to force writing a single node instead of 2 nodes.
        /// e.g. writing tubing node with deviation only (IgnoreParticularQuestionOnNode = true) instead of tubing node AND casing node (without deviation or vice versa)
        /// 
        /// This method is used to check if we should add node to Pipesim (Used by All technologies)	
        /// </summary>
        public bool ForceWritingSingleNode
        {
            get { return _ignoreCheck; }
            set { _ignoreCheck = value; }
        }

        /// <summary>
        /// This property is used to get neighbors of a node
        /// </summary>
        internal List<FlowPathNode> Neighbors
        {
            get { return _neighbors; }
            private set { _neighbors = value; }
        }
        List<FlowPathNode> _neighbors;

        /// <summary>
        /// This method is used to check if the node is a distributed Completion
        /// </summary>
        public bool IsDistributedCompletionNode 
        {
            get
            {
                Perforation perf = this.ParentObject as Perforation;
                return (object)perf != null && perf.IsDistributedCompletion();
            }
        }

        FlowPathNodeType _flowPathNodeType ;
        /// <summary>
        /// This property is used to store the type of the flowpath node 
        /// </summary>
        public FlowPathNodeType FlowPathNodeType { get { return _flowPathNodeType; } set { _flowPathNodeType = value; } }

        #endregion

        #region Protected methods

        /// <summary>
        /// This flag is used to request the exploration of the bottom neighbor in the tubing direction.
        /// </summary>
        internal bool TubingDirectionNeighborBottom;
        /// <summary>
        /// This flag is used to request the exploration of the top neighbor in the casing direction.
        /// </summary>
        internal bool CasingDirectionNeighborTop;
        /// <summary>
        /// This flag is used to request the exploration of the bottom neighbor in the casing direction.
        /// </summary>
        internal bool CasingDirectionNeighborBottom;
        /// <summary>
        /// This method is used to create a new instance of the derived object.
        /// </summary>
        /// <returns>A node of the new type</returns>
        protected abstract FlowPathNode CreateNew();


        /// <summary>
        /// This method is used to find the node children.
        /// </summary>
        /// <param name="casingNodes">^The casing nodes list</param>
        /// <param name="tubingNodes">The tubing nodes list</param>
        /// <param name="visitedNodes">The nodes that the tool has visited</param>
        /// <param name="thisIsTubing">If it's in casing or tubing</param>
        /// <param name="wellStringTopBottomHelper">The minimum and maximum values for current wellstring top and bottom</param>
        internal virtual void FindChildren(
            List<FlowPathNode> casingNodes,
            List<FlowPathNode> tubingNodes,
            Dictionary<FlowPathNode, bool> visitedNodes,
            bool thisIsTubing,
            WellStringTopBottomHelper wellStringTopBottomHelper)
        {
            bool isExploringFromTubing = thisIsTubing;

            if (FlowEffect == FlowEffectType.enFlowStop)
            {
                return;
            }

            if (ParentNode == null)
            {
                CasingDirectionNeighborTop = true;
            }
            else if (ParentNode.MD < MD) 
            {
                CasingDirectionNeighborTop = true;
                TubingDirectionNeighborBottom = true;
            }
            else if (ParentNode.MD > MD)
            {
                CasingDirectionNeighborBottom = true;
                TubingDirectionNeighborBottom = true;
            }
            else if (DataHelper.AlmostEqual(ParentNode.MD, MD))
            {
                CasingDirectionNeighborBottom = true;
                CasingDirectionNeighborTop = true;
            }


            ExploreNeighborsAndAddChildren(casingNodes, tubingNodes, visitedNodes,
                isExploringFromTubing,
                wellStringTopBottomHelper);
        }

        /// <summary>
        /// Creates a new instance of a flowpath node
        /// </summary>
        protected FlowPathNode(FlowPathNodeType nodeType)
        {
            Neighbors = new List<FlowPathNode>();
            FlowEffect = FlowEffectType.enNone;
            FlowPathNodeType = nodeType;
        }


        /// <summary>
        /// Creates a new instance of a flowpath node
        /// </summary>
        /// <param name="equip">Equipment this node is based on</param>
        /// <param name="owner">Wellstring this node is based on</param>
        /// <param name="parent">The parent node of this node</param>
        protected FlowPathNode(NamedItem equip, WellString owner, FlowPathNode parent, FlowPathNodeType nodeType)
            : this(nodeType)
        {
            ParentObject = equip;
            ParentString = owner;
            ParentNode = parent;

            var eq = ParentObject as Equipment;
            var mp = ParentObject as MeasurementPoint;

            if (eq != null)
            {
                var dh = eq.Location as DownholeLocation;
                if (dh == null)
                {
                    return;
                }

                // Use the middle of the interval for a distributed completion
                if (eq is Perforation && ((Perforation)eq).IsDistributedCompletion() && !Double.IsNaN(dh.TopMeasuredDepth) && !Double.IsNaN(dh.BottomMeasuredDepth))
                {
                    MD = (dh.TopMeasuredDepth + dh.BottomMeasuredDepth) / 2.0;
                    return;
                }

                MD = dh.TopMeasuredDepth;
            }
            else if (!DataHelper.IsNullObject(mp))
            {
                var dh = mp.Location as DownholeLocation;
                if (!DataHelper.IsNullObject(dh))
                    MD = dh.TopMeasuredDepth;
            }
        }

        /// <summary>
        /// This method is used to find the child nodes.
        /// </summary>
        protected void ExploreNeighborsAndAddChildren(
            List<FlowPathNode> casingNodes,
            List<FlowPathNode> tubingNodes,
            Dictionary<FlowPathNode, bool> visitedNodes,
            bool isExploringFromTubing,
            WellStringTopBottomHelper wellStringTopBottomHelper)
        {
            bool shouldSkip = (TubingDirectionNeighborBottom && ParentString.IsValidTubing != isExploringFromTubing);
            do
            {
                //Sub Node that will be used for Path creation/Re-Creation -> Located on Parent MD direction
                if (!shouldSkip && CasingDirectionNeighborTop)
                {
                    FlowPathNode calculatedCasingTopNeighborNode = FlowPathBuilder.GetPreviousNode(this, casingNodes, tubingNodes, visitedNodes, wellStringTopBottomHelper);
                    if (calculatedCasingTopNeighborNode != null)
                    {
                        Neighbors.Add(calculatedCasingTopNeighborNode);
                    }

                    CasingDirectionNeighborTop = false;
                }

                //Sub Node that will be used for Path creation/Re-Creation
                if (!shouldSkip && CasingDirectionNeighborBottom)
                {
                    FlowPathNode calculatedCasingBottomNeighborNode = FlowPathBuilder.GetNextNode(this, casingNodes, tubingNodes, visitedNodes, wellStringTopBottomHelper);
                    if (calculatedCasingBottomNeighborNode != null)
                    {
                        Neighbors.Add(calculatedCasingBottomNeighborNode);
                    }
                    CasingDirectionNeighborBottom = false;
                }

                // Sub Node that could be used for path creation re re creation
                // Given that the tubing is defined on casing depth, we can only check the good direction from tubing node
                if (TubingDirectionNeighborBottom)
                {
                    FlowPathNode calculatedNeighborBottomOnOtherDirectionNode = FlowPathBuilder.GetMatchingNodeOnOtherString(this, casingNodes, tubingNodes, visitedNodes);
                    // Neighbor calc does not always produce one:
                    if (calculatedNeighborBottomOnOtherDirectionNode != null)
                    {
                        Neighbors.Add(calculatedNeighborBottomOnOtherDirectionNode);
                    }
                    TubingDirectionNeighborBottom = false;
                    shouldSkip = false;
                }

            } while (CasingDirectionNeighborTop || CasingDirectionNeighborBottom || TubingDirectionNeighborBottom);
        }

        int IComparable.CompareTo(object obj)
        {
            FlowPathNode other = obj as FlowPathNode;
            if (other == null)
            {
                throw new ArgumentException("Invalid type");
            }

            int rez = this.MD.CompareTo(other.MD);
            if (rez == 0)
            {
                if (this.FlowEffect == FlowEffectType.enFlowSink)
                {
                    return -1;
                }
                else if (this.FlowEffect == FlowEffectType.enFlowSource)
                {
                    return 1;
                }
                else if (other.FlowEffect == FlowEffectType.enFlowSink)
                {
                    return 1;
                }
                else if (other.FlowEffect == FlowEffectType.enFlowSource)
                {
                    return -1;
                }
                else if (this.FlowEffect == FlowEffectType.enFlowStop)
                {
                    return -1;
                }
                else if (other.FlowEffect == FlowEffectType.enFlowStop)
                {
                    return 1;
                }
            }
            return rez;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// This method is used to return a string representation of the current object.
        /// </summary>
        public override string ToString()
        {
            string[] toSplit = this.GetType().ToString().Split('.');
            string hash = toSplit[toSplit.Length - 1];
            if (!DataHelper.IsNullObject(ParentString))
                hash += string.Format(CultureInfo.CurrentCulture, "-{0}", ParentString.Name);
            return hash;
        }

        /// <summary>
        /// This method is used to create a copy of all the objects.
        /// </summary>
        /// <returns>A full copy of the object.</returns>
        internal virtual FlowPathNode Clone()
        {
            FlowPathNode clone = CreateNew();
            clone.MD = MD;
            clone.ParentObject = ParentObject;
            clone.ParentString = ParentString;
            clone.ParentNode = ParentNode;
            clone.FlowEffect = FlowEffect;
            clone.VirtualStatus = VirtualStatus;
            clone.FlowPathNodeType = this.FlowPathNodeType;
            clone.ForceWritingSingleNode = ForceWritingSingleNode;
            clone.IsSpecialCirculationHorizontalNode = IsSpecialCirculationHorizontalNode;
            return clone;
        }

        #endregion
    }
}
