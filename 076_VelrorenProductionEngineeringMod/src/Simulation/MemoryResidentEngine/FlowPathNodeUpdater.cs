/*
 * Merges user-defined nodes into a copy of a flow path by measured depth, and looks such nodes up
 * by name. AddNodesToFlowPath uses Partitioner to group the nodes that share a depth, orders each
 * group by FlowPathPriority, and interleaves the groups with the original nodes. FindNodeByName
 * clones a chosen path of the well head, merges the nodes into it, and returns the single node
 * with that name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
	[ExcludeFromCodeCoverage]
	internal class FlowPathNodeUpdater
	{
		readonly FlowPath originalFlowPath;

		public FlowPathNodeUpdater([NotNull] FlowPath flowPath)
		{
			ArgumentValidation.CheckForNullReference(flowPath, nameof(flowPath));
			originalFlowPath = flowPath;
		}
		public FlowPath AddNodesToFlowPath([NotNull] IEnumerable<UserDefinedFlowPathNode> nodes)
		{
			ArgumentValidation.CheckForNullReference(nodes, nameof(nodes));
			// Priority is ascending, so within one depth a lower FlowPathPriority comes first.
			Comparer<UserDefinedFlowPathNode> priorityComparer =
                Comparer<UserDefinedFlowPathNode>.Create((x, y) => x.FlowPathPriority - y.FlowPathPriority);
			var partitioner = new Partitioner<UserDefinedFlowPathNode>((node1, node2) => DataHelper.AlmostEqual(node1.MD, node2.MD), priorityComparer);
			var partitionedNodes = partitioner.Partition(nodes);

			// The original path is only read; a new path is filled and returned.
			FlowPath updatedFlowPath = new FlowPath(originalFlowPath.WellStringTopBottomHelper);
			int i = 0;
			// Depth order is kept only when the original path and the groups both run from deepest
			// to shallowest. Example: original MDs 3000, 2000, 1000 with groups at 2500 and 1500
			// give 3000, group 2500, 2000, group 1500, 1000. An original node at the same depth as
			// a group comes before it.
			foreach (var nodeGroup in partitionedNodes)
			{
				var suspendDepth = nodeGroup.First().MD;
				for (; i < originalFlowPath.Count; ++i)
				{
					var node = originalFlowPath[i];
					if (node.MD >= suspendDepth)
					{
						updatedFlowPath.Add(node);
					}
					else
					{
						break;
					}
				}

				updatedFlowPath.AddRange(nodeGroup);
			}

			// Original nodes shallower than the last group are appended after it.
			if (i < originalFlowPath.Count)
			{
				for (; i < originalFlowPath.Count; ++i)
				{
					var node = originalFlowPath[i];
					updatedFlowPath.Add(node);
				}
			}
            
			updatedFlowPath.IsFlowUp = originalFlowPath.IsFlowUp;
			updatedFlowPath.ReferencedTubingString = originalFlowPath.ReferencedTubingString;
			return updatedFlowPath;
		}

		[CanBeNull]
		internal static IUserDefinedNode FindNodeByName(string name, WellHead wellHead, [NotNull] IEnumerable<UserDefinedFlowPathNode> nodes)
		{
			string nodeName = name;
			ArgumentValidation.CheckForNullReference(wellHead, nameof(wellHead));
			ArgumentValidation.CheckForNullReference(nodes, nameof(nodes));
			ArgumentValidation.CheckForEmptyString(nodeName, nameof(nodeName));

			Predicate<IUserDefinedNode> predicate = n => n.Name == nodeName;
			IUserDefinedNode matchedNode = FindNode(wellHead, nodes, predicate);
			return matchedNode;
		}

		[CanBeNull]
		static IUserDefinedNode FindNode(WellHead wellHead, IEnumerable<UserDefinedFlowPathNode> nodes, Predicate<IUserDefinedNode> predicate)
		{
			Predicate<IUserDefinedNode> matcher = predicate;
			ArgumentValidation.CheckForNullReference(wellHead, nameof(wellHead));
			ArgumentValidation.CheckForNullReference(nodes, nameof(nodes));
			ArgumentValidation.CheckForNullReference(matcher, nameof(matcher));

			FlowPath flowPath = FlowPathBuilder.FindLongestFlowPathWithMostNode(wellHead.FlowPaths).Clone();
			FlowPathNodeUpdater flowPathNodeUpdater = new FlowPathNodeUpdater(flowPath);
			FlowPath updatedFlowPath = flowPathNodeUpdater.AddNodesToFlowPath(nodes);

			// SingleOrDefault returns null when no node matches and throws
			// InvalidOperationException when several nodes share the name.
			var matchedNode = updatedFlowPath.OfType<IUserDefinedNode>().SingleOrDefault(x => matcher(x));
			return matchedNode;
		}
	}
}
