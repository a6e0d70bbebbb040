/*
 * Decides whether a pair of branch nodes, where one is a tubing-bottom or tail-bottom node and the
 * other is a flow unit (FCV, sliding sleeve or gas lift injection), can be joined into a special
 * branch, and builds that branch. AddTubingBottomToFlowUnitInCasing is the entry point. It stores
 * the pair in _myNodes, which GetConvertibleNodeType, _flowUnitNode and IsTubingValidRange then
 * read, so those helpers only work after the entry point has set the pair. Each rejected case
 * returns null. A built branch has its endpoints set and is passed to FixBranchDirection on the
 * shared BranchFlowDirectionHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators
{
    using FcvBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TubingFlowingUnitBranch;
    using Branch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
    // The flow path nodes this creator joins; the class BranchNode of SystemPerformance is the connected-branch lookup.
    using BranchNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
    internal class TubingBottomNodeCreator
    {
        private readonly BranchFlowDirectionHelper _branchFlowDirectionHelper;
        private readonly BranchCollection _branches;

        private BranchCollection _parentBranches
        {
            get
            {
                return _branches;
            }
        }

        private ISysPerformanceDataProvider _dataProvider
        {
            get
            {
                return _parentBranches.DataProvider;
            }
        }

        /// <summary>
        /// The flow path comes from the direction helper, so the branches built here and the
        /// direction fixes applied to them refer to the same flow path.
        /// </summary>
        private FlowPath _flowPath
        {
            get
            {
                return _branchFlowDirectionHelper.FlowPath;
            }
        }

        public TubingBottomNodeCreator(BranchCollection branches, BranchFlowDirectionHelper branchFlowDirectionHelper)
        {
            _branches = branches;
            _branchFlowDirectionHelper = branchFlowDirectionHelper;
        }

        /// <summary>
        /// The Any guard returns None when neither node carries a convertible equipment type.
        /// Otherwise the first node in pair order that matches decides the result; for a pair of a
        /// tubing-bottom node and a sliding sleeve node, the result is SlidingSleave's type,
        /// FlowPathNodeType.SlidingSleeve.
        /// </summary>
        private FlowPathNodeType GetConvertibleNodeType()
        {
            var acceptableEquipmentDataTypes = new[] { EquipmentDataType.FCV, EquipmentDataType.SlidingSleeve, EquipmentDataType.GasLiftInjection };
            bool containConvertableEquipmentType = _myNodes.Any(n => acceptableEquipmentDataTypes.Contains(n.EquipmentDataType));

            if (!containConvertableEquipmentType)
            {
                return FlowPathNodeType.None;
            }

            foreach (var node in _myNodes)
            {
                switch (node.EquipmentDataType)
                {
                    case EquipmentDataType.FCV:
                        return FlowPathNodeType.Fcv;
                    case EquipmentDataType.SlidingSleeve:
                        return FlowPathNodeType.SlidingSleeve;
                    case EquipmentDataType.GasLiftInjection:
                        return FlowPathNodeType.GasLiftValve;
                }
            }

            return FlowPathNodeType.None;
        }

        /// <summary>
        /// This holds the state shared with the helpers. It is null until the entry point runs and
        /// is replaced on every call, so a LINQ call on it before the first call throws
        /// ArgumentNullException.
        /// </summary>
        private IEnumerable<BranchNode> _myNodesPrivate = null;
        private IEnumerable<BranchNode> _myNodes
        {
            get
            {
                return _myNodesPrivate;
            }
            set
            {
                _myNodesPrivate = value;
            }
        }

        private BranchNode _flowUnitNode
        {
            get
            {
                // The flow unit is the first node that is neither kind of bottom node; First
                // throws if both nodes in the pair are bottom nodes.
                return _myNodes.First(n => !n.IsTailBottomNode && !n.IsTubingBottomNode);
            }
        }


        /// <summary>
        /// 判断 坐标点合法
        /// </summary>
        private bool IsTubingValidRange(out DoubleRange validRange)
        {
            // The range depends on the bottom node: an outer tubing bottom in a concentric string
            // spans the outer tubing; any other tubing bottom spans the top of the first valid
            // tubing section to the tubing-only total length; a tail bottom spans the first tail
            // pipe's top to the tail pipe string length.
            double start, end;
            var tailBottomNode = _myNodes.FirstOrDefault(n => n.IsTubingBottomNode || n.IsTailBottomNode);
            if (tailBottomNode != null && tailBottomNode.IsTubingBottomNode)
            {
                var wst = _flowPath.WellStringTopBottomHelper;
                if (wst.IsConcentricString && tailBottomNode.IsOuterTubingBottomNode)
                {
                    start = wst.OuterTubing.ValidOrderedSections.First().TopMeasuredDepth;
                    end = wst.BottomOuterTubing;
                }
                else
                {
                    start = _flowPath.TubingOneString.ValidOrderedSections.First().TopMeasuredDepth;
                    end = _flowPath.TubingOneString.CalcTotalLengthTubingOnly();
                }
            }
            else
            {
                start = _flowPath.TubingOneString.FirstTailPipe.TopMeasuredDepth;
                end = _flowPath.TubingOneString.CalcTotalLengthTailPipeString();
            }

            validRange = new DoubleRange(start,
                                    end);

            var flowUnitNode = _myNodes.First(n => !n.IsTailBottomNode && !n.IsTubingBottomNode);

            // The out range is filled in even when the flow unit's MD falls outside it, because
            // the caller reuses it for the perforation test.
            return validRange.IsWithin(flowUnitNode.MD);
        }


        public Branch AddTubingBottomToFlowUnitInCasing(BranchNode first, BranchNode second)
        {
            // This must run first, because every helper below reads the pair through _myNodes.
            _myNodes = new[] { first, second };

            bool containsBottomPoint = _myNodes.Any(n => n.IsTubingBottomNode || n.IsTailBottomNode);
            if (!containsBottomPoint)
            {
                return null;
            }

            // If both nodes are bottom nodes, the first in pair order is treated as the tubing
            // bottom.
            var tubingBottomNode = _myNodes.First(n => n.IsTailBottomNode || n.IsTubingBottomNode);
            var acceptableFlowNodeTypes = new[] { FlowPathNodeType.Fcv, FlowPathNodeType.SlidingSleeve, FlowPathNodeType.GasLiftValve };
            var flowUnitNodeType = GetConvertibleNodeType();
            if (!acceptableFlowNodeTypes.Contains(flowUnitNodeType))
            {
                return null;
            }


            var flowUnitNode = _flowUnitNode;
            // On a casing string only sliding sleeves go on; FCVs and gas lift injections there
            // are rejected.
            if (flowUnitNode.ParentString.TubingSectionsType == TubingSectionsType.Casing)
            {
                if (flowUnitNode.EquipmentDataType == EquipmentDataType.FCV
                    || flowUnitNode.EquipmentDataType == EquipmentDataType.GasLiftInjection)
                {
                    return null;
                }
            }

            DoubleRange validRange;
            if (!IsTubingValidRange(out validRange))
            {
                return null;
            }

            // 事实上，该节点是滑套，这样判断是因为在sharedequipmentsystem2node方法里有对这个Orginalnode的属性赋值
            var flowUnitPathNode = flowUnitNode.OriginalNode as SlidingSleevePathNode;
            // Any other original node type returns null, so the FCV and gas lift cases further
            // down go on only when their original node is also of this type.
            if (flowUnitPathNode == null)
            {
                return null;
            }

            var wstHelper = _flowPath.WellStringTopBottomHelper;
            // 双管中如果当前滑套上面有封隔器也将其转换为套管分支，采用另外一条分支（filltubingbottomnodein双管）
            var owner = flowUnitPathNode.ParentObject as Equipment;
            // A missing owner or well string makes this false rather than throwing.
            var isOuterStingEquipment = owner?.WellString?.IsOuterString == true;

            // True only for a concentric string whose bottom node is the outer tubing bottom and
            // whose sleeve owner sits on the outer string. This case skips the packer test, always
            // goes to the switch below, and makes the FCV and gas lift branches start at the
            // tubing bottom.
            var bSpecialTubing = (wstHelper.IsConcentricString
                                    && tubingBottomNode.IsOuterTubingBottomNode
                                    && isOuterStingEquipment);
            if (!bSpecialTubing)
            {
                // Only active casing packers count. One whose depth is equal to or deeper than the
                // flow unit's MD, within the tolerance of AlmostGreaterThanOrEqualTo, rejects the
                // conversion.
                var packers = _flowPath.CasingString.EquipmentsInRange()
                                        .OfType<Packer>().Where(p => p.IsActive);


                // 如果在当前坐标上有封隔器则不能进行切割，将切割后的当成套管分支处理
                if (packers.Any(p => p.Location.Depth.AlmostGreaterThanOrEqualTo(flowUnitNode.MD)))
                {
                    return null;
                }
            }

            // 如果穿孔分支也在要切割的范围内就不能转换, 这样的话只能转为套管分支
            var fathPathPerfs = _flowPath.ParentString.Borehole.FlowPaths.SelectMany(f => f).OfType<PerforationFlowPathNode>();

            // 转换后的分支不能有居于中间的穿孔分支
            var splitPerfNodes = fathPathPerfs.Where(p => p.IsSplit);


            // When no split perforation bottom lies in the valid tubing range and the case is not
            // the concentric special case, only a sliding sleeve is accepted, and it becomes a
            // cross-border branch. A split perforation inside the range, or the special case,
            // sends the pair to the switch below instead.
            if (!splitPerfNodes.Any(p => validRange.IsWithin(p.BottomPerf))
                // 如果packer和底部的节点之间包含了穿孔分支，那么也要按照cross border branches来处理，具体处理方法请参考方法FixBranchDirection
                && !bSpecialTubing)
            {
                if (flowUnitNodeType != FlowPathNodeType.SlidingSleeve)
                {
                    return null;
                }

                // This second range runs from the flow unit down to the tubing bottom. Any
                // perforation, split or not, whose bottom lies in it rejects the branch, and so
                // does any active tubing plug inside it.
                var validRange2 = new DoubleRange(flowUnitNode.MD, tubingBottomNode.MD);
                if (fathPathPerfs.Any(p => validRange2.IsWithin(p.BottomPerf)))
                {
                    return null;
                }

                var tubingPlugs = _flowPath.WellStringTopBottomHelper.Well.AllEquipments<TubingPlug>().Where(t => t.IsActive);
                if(tubingPlugs.Any(t=>validRange2.IsWithin(t.Location.Depth)))
                {
                    return null;
                }


                // packer在CrossBorder分支之上
                var sleeveCbBranch = AddCbBranchToSlidingSleeveHelper(flowUnitNode, flowUnitPathNode, tubingBottomNode);
                var sleeveCbBranchInTub = sleeveCbBranch as SlidingSleeveCbBranch;
                if (sleeveCbBranchInTub == null)
                {
                    return null;
                }
                // The cross-border branch is marked as casing and switched from the helper's
                // default direction mode to UseOtherBottomBranch.
                sleeveCbBranchInTub.TubingSectionsType = TubingSectionsType.Casing;
                sleeveCbBranchInTub.DirectionCalculationType = SlidingSleeveCbBranch.DirectionCalcType.UseOtherBottomBranch;
                return sleeveCbBranchInTub;
            }

            Branch branch;
            // Here an FCV and a gas lift valve each get an equipment branch, passing
            // bSpecialTubing as wellHeadNeeded, while a sleeve gets the cross-border branch with
            // its default direction mode.
            switch (flowUnitNodeType)
            {
                case FlowPathNodeType.Fcv:
                    {
                        branch = AddBranchToEquipmentHelper(flowUnitNode, flowUnitPathNode, tubingBottomNode, EquipmentDataType.FCV, wellHeadNeeded: bSpecialTubing);
                        break;
                    }
                case FlowPathNodeType.GasLiftValve:
                    {
                        branch = AddBranchToEquipmentHelper(flowUnitNode, flowUnitPathNode, tubingBottomNode, EquipmentDataType.GasLiftInjection, wellHeadNeeded: bSpecialTubing);
                        break;
                    }
                case FlowPathNodeType.SlidingSleeve:
                    {
                        branch = AddCbBranchToSlidingSleeveHelper(flowUnitNode, flowUnitPathNode, tubingBottomNode);
                        break;
                    }
                default:
                    return null;
            }
            return branch;
        }

        /// <summary>
        /// Creates a node on the casing string at the flow unit's calculated MD, named after the
        /// flow unit when wellHeadNeeded is true, or by OppositeFcvJunctionName of that name
        /// otherwise. It links this node with the tubing bottom through an FcvBranch for an FCV, or
        /// an EspFcvBranch for any other equipment type, and flags the branch as special.
        /// </summary>
        private Branch AddBranchToEquipmentHelper(BranchNode flowUnitNode,
                                                    FlowPathNode flowUnitPathNode,
                                                    BranchNode tubingBottomNodeIndex,
                                                    EquipmentDataType equipmentDataType,
                                                    bool wellHeadNeeded = false)
        {
            var nodeName = wellHeadNeeded
                            ? flowUnitNode.Name
                            : flowUnitNode.Name.OppositeFcvJunctionName();
            var specialNode = new BranchNode(null,
                                                flowUnitPathNode.CalculatedMd(),
                                                nodeName,
                                                _flowPath.CasingString,
                                                _parentBranches)
            {
                EquipmentDataType = equipmentDataType,
                OriginalNode = flowUnitPathNode
            };
            FcvBranch branch;
            if (equipmentDataType != EquipmentDataType.FCV)
            {
                branch = new EspFcvBranch(_flowPath,
                                            _flowPath.CasingString.FlowDirectionType,
                                            specialNode,
                                            tubingBottomNodeIndex,
                                            _parentBranches)
                { IsSpecialBranch = true };
            }
            else
            {
                branch = new FcvBranch(_flowPath,
                                        _flowPath.CasingString.FlowDirectionType,
                                        specialNode,
                                        tubingBottomNodeIndex,
                                        _parentBranches)
                { IsSpecialBranch = true };
            }

            var b = branch as Branch;
            // The endpoint order flips with wellHeadNeeded: from the tubing bottom to the new node
            // when it is true, and from the new node to the tubing bottom when it is false.
            // FixBranchDirection gets the same from/to order.
            if (wellHeadNeeded)
            {
                b.SetFromNode(tubingBottomNodeIndex.Name, tubingBottomNodeIndex.MD);
                b.SetToNode(specialNode.Name, specialNode.MD);
                _branchFlowDirectionHelper.FixBranchDirection(b, tubingBottomNodeIndex, specialNode);
            }
            else
            {
                b.SetFromNode(specialNode.Name, specialNode.MD);
                b.SetToNode(tubingBottomNodeIndex.Name, tubingBottomNodeIndex.MD);
                _branchFlowDirectionHelper.FixBranchDirection(b, specialNode, tubingBottomNodeIndex);
            }
            return b;
        }

        /// <summary>
        /// Creates a sliding sleeve node on the casing string with the parent node's name at the
        /// calculated MD and joins it to the tubing node. The branch starts at that name with
        /// "_Tubing" appended, so its from-node name differs from the new node's own name.
        /// </summary>
        private Branch AddCbBranchToSlidingSleeveHelper(BranchNode parentNode, FlowPathNode flowPathNode, BranchNode tubingNode)
        {
            var nodeName = parentNode.Name;
            var flowUnitDataNode = new BranchNode(null,
                                        flowPathNode.CalculatedMd(),
                                        nodeName,
                                        _flowPath.CasingString,
                                        _parentBranches)
            {
                EquipmentDataType = EquipmentDataType.SlidingSleeve,
                OriginalNode = flowPathNode
            };

            // The constructor takes the tubing node before the sleeve node, the reverse of the
            // order used for the from and to endpoints set below.
            var sleeveCbBranch = new SlidingSleeveCbBranch(_flowPath,
                                                            _flowPath.CasingString.FlowDirectionType,
                                                            tubingNode,
                                                            flowUnitDataNode,
                                                            _parentBranches)
            {
                DirectionCalculationType = SlidingSleeveCbBranch.DirectionCalcType.UseDistributedPerfBranch
            };

            sleeveCbBranch.SetFromNode(flowUnitDataNode.Name + "_Tubing", flowUnitDataNode.MD);
            sleeveCbBranch.SetToNode(tubingNode.Name, tubingNode.MD);
            _branchFlowDirectionHelper.FixBranchDirection(sleeveCbBranch, flowUnitDataNode, tubingNode);
            return sleeveCbBranch;
        }
    }
}
