/*
 * A junction-type flow path node with two ways to be built. It can be created from a depth, a name
 * and a well string, or copied from another FlowPathNode, taking that node's name, source flag,
 * flow direction and equipment category. Bottom-of-tubing checks ask the supplied branch
 * collection about the node's name, while tail checks compare the name with fixed constants. Two
 * nodes count as equal when their depths almost match and their name, parent string id and source
 * flag agree.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    internal class SteppedInflowFlowPathNode : UserDefinedFlowPathNode
    {
        private ISysPerformanceBranchCollection _branches;

        ISysPerformanceBranchCollection Branches
        {
            get => _branches;
            set => _branches = value;
        }

        /// <summary>
        /// Junction stays as the category whenever StoreFlowPathNodeInformation meets a node type
        /// it does not map, such as Nodal or None.
        /// </summary>
        private EquipmentDataType _equipmentDataType = EquipmentDataType.Junction;
        public override EquipmentDataType EquipmentDataType { get => _equipmentDataType; set => _equipmentDataType = value; }

        /// <summary>
        /// Both constructors replace this default with the parent string's direction, so Injection
        /// only shows until construction ends.
        /// </summary>
        private FlowDirectionType _flowDirectionType = FlowDirectionType.Injection;
        public FlowDirectionType FlowDirectionType { get => _flowDirectionType; set => _flowDirectionType = value; }
        

        /// <summary>
        /// The copy constructor sets this to the node that was copied, and
        /// PerforationToTopNodeFlowPathNode sets it to its perforation.
        /// </summary>
        private FlowPathNode _originalNode;
        public FlowPathNode OriginalNode { get => _originalNode; set => _originalNode = value; }

        private readonly int FlowPathPriorityInIterations;

        public override int FlowPathPriority => FlowPathPriorityInIterations;

        /// <summary>
        /// Readonly, yet the copy constructors assign it again after chaining, which C# allows
        /// because each assignment happens inside a constructor of this class.
        /// </summary>
        private readonly string PerforationName;
  
        public override string Name => PerforationName;

        

        /// <summary>
        /// Copied only when the source node is another SteppedInflowFlowPathNode; every other
        /// construction path leaves it false.
        /// </summary>
        private bool _isSource = false;
        public bool IsSource { get => _isSource; set => _isSource = value; }

        /// <summary>
        /// True only for flow control valves and gas-lift injection points.
        /// </summary>
        public bool IsFlowThrough => EquipmentDataType == EquipmentDataType.FCV || EquipmentDataType == EquipmentDataType.GasLiftInjection;

        private bool _isValid = true;

        public bool IsValid { get => _isValid; set => _isValid = value; }

        public bool IsEsp { get; set; } = false;
        public bool IsTubingEspNode { get; set; } = false;
        public bool IsNodeFromOtherTubing { get; set; } = false;


        /// <summary>
        /// These checks are answered by the branch collection from the node's name alone, so a
        /// rename changes their result.
        /// </summary>
        public bool IsTubingBottomNode => Branches.IsBottomTubingJunction(Name);
        public bool IsInnerTubingBottomNode => Branches.IsInnerBottomTubingJunction(Name);
        public bool IsOuterTubingBottomNode => Branches.IsOuterBottomTubingJunction(Name);
        public bool IsShortTubingBottomNode => Branches.IsShortBottomTubingJunction(Name);
        public bool IsLongTubingBottomNode => Branches.IsLongBottomTubingJunction(Name);


        public bool IsTailBottomNode => Name == Constants.TailBottom;
        public bool IsTailTopNode => Name == Constants.TailTop;

        public bool IsBottomNode => (IsTubingBottomNode || IsTailBottomNode);


        /// <summary>
        /// A flowing junction must be both of Junction category and flagged as a source.
        /// </summary>
        public bool IsFlowingJunction => this.EquipmentDataType == EquipmentDataType.Junction && IsSource;
        

        /// <summary>
        /// parentString must not be null, because its FlowDirectionType is read here.
        /// </summary>
        public SteppedInflowFlowPathNode(WellHead wellHead, double md, string name, WellString parentString, ISysPerformanceBranchCollection branches) : base(wellHead)
        {
            MD = md;
            PerforationName = name;
            ParentString = parentString;
            FlowPathNodeType = FlowPathNodeType.Junction;
            FlowDirectionType = parentString.FlowDirectionType;
            Branches = branches;
        }

        /// <summary>
        /// Chains with a null well head and an empty name, then picks the name by the type of the
        /// other node. The SteppedInflowFlowPathNode case comes first, so a
        /// PerforationToTopNodeFlowPathNode, which derives from it, is handled there rather than as
        /// a perforation. If no case supplies a name and ParentObject is null, the name stays
        /// empty.
        /// </summary>
        public SteppedInflowFlowPathNode(FlowPathNode otherNode, ISysPerformanceBranchCollection branches) :
            this(null, otherNode.MD, "", otherNode.ParentString, branches)
        {
            switch (otherNode)
            {
                case SteppedInflowFlowPathNode node:
                    PerforationName = node.Name;
                    IsSource = node.IsSource;
                    break;
                case PerforationFlowPathNode perfNode:
                    PerforationName = perfNode.PerforationName;
                    break;
                default:
                    if (otherNode.ParentObject != null) PerforationName = otherNode.ParentObject.Name;
                    break;
            }

            StoreFlowPathNodeInformation(otherNode);
            OriginalNode = otherNode;
        }

        /// <summary>
        /// Runs the full copy first, then overrides whatever name the copy picked.
        /// </summary>
        public SteppedInflowFlowPathNode(FlowPathNode otherNode, string name, ISysPerformanceBranchCollection branches) : this(otherNode, branches)
        {
            PerforationName = name;
        }


        /// <summary>
        /// Maps the other node's type to an equipment category and takes its parent string's
        /// direction. Nodal, UserDefined, OtherEquipment and None keep the current category, and
        /// any enum value not listed throws ArgumentOutOfRangeException.
        /// </summary>
        private void StoreFlowPathNodeInformation(FlowPathNode otherNode)
        {
            FlowDirectionType = otherNode.ParentString.FlowDirectionType;

            switch (otherNode.FlowPathNodeType)
            {
                case FlowPathNodeType.Esp:
                    EquipmentDataType = EquipmentDataType.ESP;
                    break;
                case FlowPathNodeType.Perforation:
                    EquipmentDataType = EquipmentDataType.Completion;
                    break;
                case FlowPathNodeType.Packer:
                    EquipmentDataType = EquipmentDataType.Packer;
                    break;
                case FlowPathNodeType.SlidingSleeve:
                    EquipmentDataType = EquipmentDataType.SlidingSleeve;
                    break;
                case FlowPathNodeType.Fcv:
                    EquipmentDataType = EquipmentDataType.FCV;
                    break;
                case FlowPathNodeType.Tubing:
                    EquipmentDataType = EquipmentDataType.Tubing;
                    break;
                case FlowPathNodeType.Junction:
                    EquipmentDataType = EquipmentDataType.Junction;
                    break;
                case FlowPathNodeType.GasLiftValve:
                    EquipmentDataType = EquipmentDataType.GasLiftInjection;
                    break;
                case FlowPathNodeType.Nodal:
                    break;
                case FlowPathNodeType.UserDefined:
                    break;
                case FlowPathNodeType.OtherEquipment:
                    break;
                case FlowPathNodeType.None:
                    break;
                default:
                    System.ArgumentOutOfRangeException ex = new System.ArgumentOutOfRangeException();
                    throw ex;

            }
       }

        /// <summary>
        /// The new node gets the same well head, depth, name, string and branches. IsSource,
        /// OriginalNode and the category are not carried over, so they return to their defaults.
        /// </summary>
        protected override FlowPathNode CreateNew()
        {
            SteppedInflowFlowPathNode node = new SteppedInflowFlowPathNode(WellHead, MD, Name, ParentString, Branches);
            return node;
        }


        protected override string Display()
        {
            return ToString() + " " + Name;
        }


        /// <summary>
        /// This node adds no lines to a generated profile.
        /// </summary>
        public override string GenerateProfileLines()
        {
            return string.Empty;
        }
      

        public override bool Equals(object obj)
        {
            if (!(obj is SteppedInflowFlowPathNode other))
                return false;

            return Equals(other);
            
        }
        
        /// <summary>
        /// Depth is compared with a tolerance and the parent string by Id, so two separately built
        /// nodes at the same place on the same string compare equal.
        /// </summary>
        private bool Equals(SteppedInflowFlowPathNode other)
        {
            return DataHelper.AlmostEqual(MD, other.MD) &&
                Name.Equals(other.Name) &&
                ParentString.Id == other.ParentString.Id &&
                IsSource == other.IsSource;
        }

        /// <summary>
        /// Mixes the priority, the name's hash (0 when the name is null) and the category. Each
        /// step multiplies by 397 and XORs in the next value; for example, priority 1 with a name
        /// hash of 5 gives 397 ^ 5 = 392.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = FlowPathPriority;
            hashCode = (hashCode * 397) ^ (Name != null ? Name.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (int)EquipmentDataType;
            return hashCode;
        }


    }
}
