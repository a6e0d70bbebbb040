/*
 * Splits a linear chain of equipment and connections into branches, each held as an immutable
 * Branch with its end nodes, end connections and a direction-independent key. FindBranches walks
 * the node and connection lists in step and decides at each node whether flow direction or a
 * splitter ends the current branch. CreateBranch then trims the connections, reverses the branch
 * when its flowlines point backwards and calls the constructor, which drops a pseudo-junction end
 * node. Branches compare and hash by Key, so the same stretch built in either direction is one
 * branch. Two methods cut a branch at a well's outlet equipment.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;

	public class Branch
	{
		/// <summary>
		/// The constructor may remove a pseudo-junction end node from this list, so it can hold one
		/// node fewer than the span from FirstNode to LastNode.
		/// </summary>
		public readonly ReadOnlyCollection<Equipment> Nodes;
		public readonly ReadOnlyCollection<Connection> Connections;

		private readonly Connection firstConnection;
        public Connection FirstConnection
        {
            get { return this.firstConnection; }
        }

        private readonly Equipment firstNode;
        /// <summary>
        /// Captured before any pseudo junction is removed, so it can be a node that Nodes does not
        /// contain.
        /// </summary>
        public Equipment FirstNode
        {
            get { return this.firstNode; }
        }

		/// <summary>
		/// CreateBranch sets these from its fixed-direction and single-node flags and swaps them on
		/// reversal, so each flag describes the end it names.
		/// </summary>
		public readonly Boolean FirstNodeIsPseudoJunction;
		public readonly Boolean LastNodeIsPseudoJunction;

		private readonly Connection lastConnection;
        public Connection LastConnection
        {
            get { return this.lastConnection; }
        }

        private readonly Equipment lastNode;
        public Equipment LastNode
        {
            get { return this.lastNode; }
        }

		/// <summary>
		/// Built by OrderId; Equals and GetHashCode use nothing else.
		/// </summary>
		public readonly Tuple<Int32, Int32, Int32> Key;

        private readonly Equipment firstExternalNode;
        public Equipment FirstExternalNode
        {
            get { return this.firstExternalNode; }
        }

        private readonly Equipment lastExternalNode;
        public Equipment LastExternalNode
        {
            get { return this.lastExternalNode; }
        }

        internal Branch(IEnumerable<Equipment> nodes, IEnumerable<Connection> connections, Boolean firstNodeIsPseudoJunction, Boolean lastNodeIsPseudoJunction, Boolean isTruncated)
            : this(nodes, connections, firstNodeIsPseudoJunction, lastNodeIsPseudoJunction, isTruncated, null, null) { }

        internal Branch(IEnumerable<Equipment> nodes, IEnumerable<Connection> connections, Boolean firstNodeIsPseudoJunction, Boolean lastNodeIsPseudoJunction, Boolean isTruncated, Equipment firstExternalNode, Equipment lastExternalNode)
		{
			// ToList copies the input, so FindBranches can reverse, trim and clear its working
			// lists after this branch is built.
			var newNodes = nodes.ToList();

			// If the branch starts or ends in a pseudo junction, that junction belongs to 
			// the adjacent branch and is removed from this one's nodes
			this.firstNode = newNodes.First();
			this.lastNode = newNodes.Last();
			// At most one end is removed: when both flags are set only the first node goes, and a
			// truncated branch keeps every node.
			if (firstNodeIsPseudoJunction && !isTruncated)
			{
				newNodes.RemoveAt(0);
			}
			else if (lastNodeIsPseudoJunction && !isTruncated)
			{
				newNodes.RemoveAt(newNodes.Count - 1);
			}
			this.Nodes = newNodes.AsReadOnly();

			this.Connections = connections.ToList().AsReadOnly();
			this.firstConnection = this.Connections.FirstOrDefault();
			this.FirstNodeIsPseudoJunction = firstNodeIsPseudoJunction;
			this.lastConnection = this.Connections.LastOrDefault();
			this.LastNodeIsPseudoJunction = lastNodeIsPseudoJunction;

			this.firstExternalNode = firstExternalNode;
			this.lastExternalNode = lastExternalNode;

			this.Key = OrderId(this.FirstNode, this.LastNode, this.FirstConnection, this.LastConnection);
		}

		/// <summary>
		/// Returns the part before the well's outlet equipment, excluding that equipment. An outlet
		/// that is absent (-1), first or last returns this branch unchanged. Example: Nodes
		/// [A,B,C,D] with the outlet C at index 2 gives nodes [A,B] and only the first connection.
		/// The result is marked truncated, so no pseudo junction is removed, and its last end is
		/// never flagged as one.
		/// </summary>
		public Branch SurfaceBranchToWellheadOutletWithSource(WellHead well)
		{
			Int32 indexOfWellheadOutletEquipment = this.Nodes.IndexOf(well.WellOutletEquipment);

			if (indexOfWellheadOutletEquipment <= 0 || indexOfWellheadOutletEquipment >= this.Nodes.Count - 1) return this;
			return new Branch(this.Nodes.Take(indexOfWellheadOutletEquipment), this.Connections.Take(indexOfWellheadOutletEquipment - 1), this.FirstNodeIsPseudoJunction, false, true);
		}

		/// <summary>
		/// Returns the part after the well's outlet equipment, led by the well itself unless it is
		/// an injection well. Example: Nodes [A,B,C,D] with the outlet B at index 1 gives
		/// [well,C,D] plus the connections from index 1 on. An outlet at index 0 or absent returns
		/// this branch, and the lists built beforehand are dropped.
		/// </summary>
		public Branch SurfaceBranchFromWellheadOutletWithSource(WellHead well)
		{
			Int32 indexOfWellheadOutletEquipment = this.Nodes.IndexOf(well.WellOutletEquipment);

			//Resulting surface branch with source at the original boundary of the branch
			List<Equipment> newBranchNodes = new List<Equipment>();
			
			//Add the well back in to link the well to the surface network.
			if (!well.IsInjection)
			{
				newBranchNodes.Add(well);
			}
			newBranchNodes.AddRange(this.Nodes.Skip(indexOfWellheadOutletEquipment + 1));

			List<Connection> newBranchConnections = new List<Connection>();
			newBranchConnections.AddRange(this.Connections.Skip(indexOfWellheadOutletEquipment));

			if (indexOfWellheadOutletEquipment <= -1 || indexOfWellheadOutletEquipment <= 0) return this;
			return new Branch(newBranchNodes, newBranchConnections, false, this.LastNodeIsPseudoJunction, true);
		}


		/// <summary>
		/// Lazily yields branches from lists in which connection i joins node i to node i+1. Each
		/// node is paired with the connection after it, or with the previous one for the last node,
		/// to get a direction flag. Consecutive branches share a boundary node, which is kept in
		/// the working list after a split. Those lists are handed to CreateBranch, which may
		/// reverse them in place, and are then reused.
		/// </summary>
		internal static IEnumerable<Branch> FindBranches(List<Equipment> outerBranchNodeList, List<Connection> outerBranchConnectionList, Boolean singleBranchMode, Boolean singleEquipmentBranching)
		{
			var equipItr = outerBranchNodeList.GetEnumerator();
			var connectionItr = outerBranchConnectionList.GetEnumerator();

			var branchNodeList = new List<Equipment>();
			var branchConnectionList = new List<Connection>();
			var estimatedNumFlowlines = 0;
			var estimatedNumFlowlinesReversed = 0;
			var hasFixedFlowDirection = false;
			Boolean? firstFlowlineIsFlipped = null;
			var hasDirectionAfterFirst = false;

			var isFirstConnection = true;
			// Any WellHead in the input makes the loop use the direction-based splitting rule even
			// when singleEquipmentBranching is set.
			var firstIsTreatedAsSourceJunctionWithoutDirection = outerBranchNodeList.Any(x => x is WellHead);

			// After each step this holds whether the current node is neither a splitter nor a
			// Junction. The copy taken at the start of the next step keeps the previous node's
			// value.
			var lastEquipmentWasNonFlippedTee = false;
			var thisEquipmentIsATee = false;
			Connection eq2EqConnection = null;
			Equipment currentEquipment = null;
			Equipment thisBoundaryAnEquipmentWithoutDirection = null;
			Equipment singleEquipmentToCheckNextEquipmentDirectionality = null;
			while (equipItr.MoveNext())
			{
				var lastEquipment = currentEquipment;
				currentEquipment = equipItr.Current;

				// A choke uses the diameter of the upstream pipe section. This section needs to have its diameter set for use in the Choke calculation.
				var choke = currentEquipment as Choke;
				if (choke != null)
				{
					// The diameter comes from the preceding Flowline's section, or from the first
					// section of the first valid tubing string of a preceding WellHead. In any
					// other case ContextUpstreamPipeID is left unchanged.
					if (lastEquipment != null && (lastEquipment is Flowline || lastEquipment is WellHead))
					{
						if (lastEquipment is Flowline)
						{
							choke.ContextUpstreamPipeID = ((Flowline)lastEquipment).Section.InnerDiameter;
						}
						else
						{
							var firstTubingString = ((WellHead)lastEquipment).DefaultBorehole.WellStrings.FirstOrDefault(x => x.IsValidTubing);
							if (firstTubingString != null && firstTubingString.Sections.Any())
							{
								choke.ContextUpstreamPipeID = firstTubingString.Sections.First().InnerDiameter;
							}							
						}
					}
				}

				Boolean firstDirectionLinkedOutwards;
				// Every node except the last has a following connection. The last node reuses the
				// previous connection, tests the start-port side instead and sets
				// isFirstConnection again.
				if (connectionItr.MoveNext())
				{
					eq2EqConnection = connectionItr.Current;
					branchConnectionList.Add(eq2EqConnection);
					firstDirectionLinkedOutwards = IsConnectionDirectedOutward(currentEquipment, eq2EqConnection, true);
				}
				else
				{
					firstDirectionLinkedOutwards = IsConnectionDirectedOutward(currentEquipment, eq2EqConnection, false);
					isFirstConnection = true;
				}

				var lastEquipmentWasSplitterQueryInstance = lastEquipmentWasNonFlippedTee;

				thisEquipmentIsATee = currentEquipment is Junction;

				Boolean lastEquipmentWasSplitter;
				Boolean startNewBranch;
				// Direction rule: split when a directed node disagrees with the direction already
				// set, or at a splitter once a splitter has followed the branch start. Beyond
				// boundary nodes, the port-count test runs only while isFirstConnection is set,
				// which happens at the first and last node, and splitters are ignored in
				// singleBranchMode.
				if (!singleEquipmentBranching || firstIsTreatedAsSourceJunctionWithoutDirection)
				{
					lastEquipmentWasSplitter = IsSplitterOnSecondaryPort(currentEquipment, isFirstConnection) && !singleBranchMode;
					lastEquipmentWasNonFlippedTee = !(lastEquipmentWasSplitter || thisEquipmentIsATee);
					startNewBranch = CreateNewBranch(currentEquipment, firstDirectionLinkedOutwards, firstFlowlineIsFlipped) || (lastEquipmentWasSplitter && hasDirectionAfterFirst);
				}
				else
				{
					// Single-equipment rule: after the first node, split at a pass-through node
					// when the previous node was also pass-through or the branch already holds
					// more than one node.
					isFirstConnection = isFirstConnection || branchNodeList.Count == 0;
					
					lastEquipmentWasSplitter = IsSplitterOnSecondaryPort(currentEquipment, true);
					lastEquipmentWasNonFlippedTee = !(lastEquipmentWasSplitter || thisEquipmentIsATee);
					startNewBranch = !isFirstConnection && lastEquipmentWasNonFlippedTee && (lastEquipmentWasSplitterQueryInstance || branchNodeList.Count > 1);
				}
				isFirstConnection = false;

				if (startNewBranch)
				{
					var hasOnlyOneNodeAndIsNotAFirstJunctionOnNetworkEdge = false;
					// A one-node branch takes the current node as its far end. That node is then
					// the one kept for the next branch, so it is not added a second time.
					if (branchNodeList.Count == 1)
					{
						branchNodeList.Add(currentEquipment);
						hasOnlyOneNodeAndIsNotAFirstJunctionOnNetworkEdge = true;
					}

					singleEquipmentToCheckNextEquipmentDirectionality = (lastEquipmentWasNonFlippedTee && lastEquipmentWasSplitterQueryInstance && singleEquipmentBranching) ? currentEquipment : null;

					// A direction set by a directed node wins; otherwise the flowline counts
					// decide.
					var estimatedTypeOfBranch = firstFlowlineIsFlipped.GetValueOrDefault(DoesBranchHaveEstimatedFlipDirection(estimatedNumFlowlines, estimatedNumFlowlinesReversed, branchNodeList));
					yield return CreateBranch(branchNodeList, branchConnectionList, estimatedTypeOfBranch, 
						hasFixedFlowDirection, hasOnlyOneNodeAndIsNotAFirstJunctionOnNetworkEdge, thisBoundaryAnEquipmentWithoutDirection, singleEquipmentToCheckNextEquipmentDirectionality);

					// The previous node becomes the next branch's first external node only in
					// single-equipment mode and only if it passes flow through. The node kept
					// below is the one that was last before CreateBranch: it sits at index 0 after
					// an in-place reversal, otherwise at the end. Example: [P,Q,R] reversed to
					// [R,Q,P] keeps R.
					var lastEquipmentIsPassThrough = !IsSplitterOnSecondaryPort(lastEquipment, true) && !(lastEquipment is Junction);
					thisBoundaryAnEquipmentWithoutDirection = (lastEquipmentIsPassThrough && singleEquipmentBranching) ? lastEquipment : null;

					// Keep only the shared boundary node for the next branch
					branchNodeList.RemoveRange(estimatedTypeOfBranch ? 1 : 0, branchNodeList.Count - 1);
					// The connection after the current node opens the next branch's connection
					// list.
					branchConnectionList.Clear();
					branchConnectionList.Add(eq2EqConnection);
					if (!hasOnlyOneNodeAndIsNotAFirstJunctionOnNetworkEdge)
					{
						branchNodeList.Add(currentEquipment);
						// The new branch's first end counts as a pseudo junction when the node
						// before the split passed flow through.
						hasFixedFlowDirection = lastEquipmentWasSplitterQueryInstance;
					}

					estimatedNumFlowlines = 0;
					estimatedNumFlowlinesReversed = 0;
					firstFlowlineIsFlipped = null;
					hasDirectionAfterFirst = false;
				}
				else
				{
					branchNodeList.Add(currentEquipment);
				}

				// A flowline counts as reversed when its direction flag differs from its IsFlipped
				// value.
				if (currentEquipment is Flowline)
				{
					if (firstDirectionLinkedOutwards != ((Flowline)currentEquipment).IsFlipped)
						estimatedNumFlowlinesReversed++;
					else
						estimatedNumFlowlines++;
				}

				// A directed node, or a TreatAsSource junction at the very start in
				// singleBranchMode, sets the branch direction. A later directed node overwrites it
				// unless it triggers a split.
				if (currentEquipment.HasDirection || (singleBranchMode && currentEquipment is Junction && ((Junction)currentEquipment).TreatAsSource && currentEquipment == outerBranchNodeList.FirstOrDefault()))
				{
					firstFlowlineIsFlipped = firstDirectionLinkedOutwards;
				}
				if (lastEquipmentWasSplitter)
				{
					hasDirectionAfterFirst = true;
				}
			}

			// The remainder is emitted with neither the single-node flag nor a last external node.
			if (branchNodeList.Count > 0)
			{			
				singleEquipmentToCheckNextEquipmentDirectionality = null;
				var estimatedTypeOfBranch = firstFlowlineIsFlipped.GetValueOrDefault(DoesBranchHaveEstimatedFlipDirection(estimatedNumFlowlines, estimatedNumFlowlinesReversed, branchNodeList));
				
				var hasOnlyOneNodeAndIsNotAFirstJunctionOnNetworkEdge = false;
				yield return CreateBranch(branchNodeList, branchConnectionList, estimatedTypeOfBranch,
					hasFixedFlowDirection, hasOnlyOneNodeAndIsNotAFirstJunctionOnNetworkEdge, thisBoundaryAnEquipmentWithoutDirection, singleEquipmentToCheckNextEquipmentDirectionality);
			}
		}
									
		/// <summary>
		/// Caps the connections at one fewer than the nodes, one fewer again when either end is a
		/// pseudo junction, and never below one, removing extras from the end. Example: 4 nodes
		/// with fixedFlowDirection allow 2 connections, and 1 node allows 1. Reversal flips both
		/// lists in place and swaps the end flags and external nodes so each still describes its
		/// own end.
		/// </summary>
		private static Branch CreateBranch(List<Equipment> branchNodeList, List<Connection> branchConnectionList, Boolean reverseDirectionality, Boolean fixedFlowDirection, Boolean hasOnlyOneNodeAndIsNotAFirstJunctionOnNetworkEdge, 
			Equipment firstExternalEquipment, Equipment lastExternalEquipment)
		{
			// Both an empty list and both end flags set at once raise ArgumentException.
			if (branchNodeList.Count < 1) throw new ArgumentException("Must consist of at least one Equipment.", "branch");
			if (fixedFlowDirection && hasOnlyOneNodeAndIsNotAFirstJunctionOnNetworkEdge) throw new ArgumentException("Cannot have a flipped flowline that is not on the network edge.");

			var maxBranchConnectionsSize = branchNodeList.Count - 1;
			if (fixedFlowDirection || hasOnlyOneNodeAndIsNotAFirstJunctionOnNetworkEdge) maxBranchConnectionsSize--;
			maxBranchConnectionsSize = Math.Max(1, maxBranchConnectionsSize);

			if (branchConnectionList.Count > maxBranchConnectionsSize) branchConnectionList.RemoveRange(maxBranchConnectionsSize, branchConnectionList.Count - maxBranchConnectionsSize);
			
			if (reverseDirectionality)
			{
				branchNodeList.Reverse();
				branchConnectionList.Reverse();

				var temp = fixedFlowDirection;
				fixedFlowDirection = hasOnlyOneNodeAndIsNotAFirstJunctionOnNetworkEdge;
				hasOnlyOneNodeAndIsNotAFirstJunctionOnNetworkEdge = temp;
				var swapEquipmentTemp = firstExternalEquipment;
				firstExternalEquipment = lastExternalEquipment;
				lastExternalEquipment = swapEquipmentTemp;
			}
			return new Branch(branchNodeList, branchConnectionList, fixedFlowDirection, hasOnlyOneNodeAndIsNotAFirstJunctionOnNetworkEdge, false, firstExternalEquipment, lastExternalEquipment);
		}

		/// <summary>
		/// True only when every counted flowline was reversed; mixed or zero counts give false.
		/// </summary>
		private static Boolean DoesBranchHaveEstimatedFlipDirection(Int32 numOfFlowlinesFalse, Int32 numOfFlowlinesReversed, List<Equipment> branchNodeList)
		{
			if (numOfFlowlinesFalse > 0 && numOfFlowlinesReversed == 0) return false;
			if (numOfFlowlinesFalse == 0 && numOfFlowlinesReversed > 0) return true;
			
			return false;
		}

		/// <summary>
		/// Needs a directed node and a branch direction already set; with no direction yet it never
		/// splits.
		/// </summary>
		private static Boolean CreateNewBranch(Equipment eq, Boolean currentEq2EqFlowsOut, Boolean? branchFlowsOut)
		{
			return eq.HasDirection && branchFlowsOut.HasValue && branchFlowsOut.Value != currentEq2EqFlowsOut;
		}

		/// <summary>
		/// With a following connection it tests the end-port side; for the last node it tests the
		/// start-port side.
		/// </summary>
		private static Boolean IsConnectionDirectedOutward(Equipment node, Connection connection, Boolean connectionLeadsToNextNode)
		{
			if (!connectionLeadsToNextNode)
			{
				return DoesNextNodeConnectToThisNodesStartPort(node, connection);
			}
			return DoesNextNodeConnectToThisNodesEndPort(node, connection);
		}

		/// <summary>
		/// Orders the ends by Id so a branch and its reversal get the same key, as long as the
		/// connections are reversed too. Example: first Id 7 and last Id 3 give (3, last connection
		/// Id, 7). The reversed branch has first 3 and last 7, and its first connection is that
		/// same one, so it gives the same tuple. Equal Ids use the last connection.
		/// </summary>
		private static Tuple<Int32, Int32, Int32> OrderId(ModelItem firstItem, ModelItem lastItem, Connection firstConnection, Connection lastConnection)
		{
			if (firstItem.Id >= lastItem.Id)
			{
				return new Tuple<Int32, Int32, Int32>(lastItem.Id, lastConnection.Id, firstItem.Id);
			}
			return new Tuple<Int32, Int32, Int32>(firstItem.Id, firstConnection.Id, lastItem.Id);
		}

		/// <summary>
		/// Checks the first end before the last and skips an end flagged as a pseudo junction;
		/// boundaryNode is null when neither end qualifies.
		/// </summary>
		public Boolean TryGetBoundaryNode(out Equipment boundaryNode)
		{
			if (!this.FirstNodeIsPseudoJunction && IsBoundaryNode(this.FirstNode))
			{
				boundaryNode = this.FirstNode;
				return true;
			}
			else if (!this.LastNodeIsPseudoJunction && IsBoundaryNode(this.LastNode))
			{
				boundaryNode = this.LastNode;
				return true;
			}

			boundaryNode = null;
			return false;
		}
				
		/// <summary>
		/// An advanced-type well is always a boundary. Any other node is one when it has exactly
		/// one port and that port is not -1.
		/// </summary>
		private static Boolean IsBoundaryNode(Equipment candidate)
		{
			var asWell = candidate as WellHead;
			if (asWell != null && asWell.IsAdvancedType())
				return true;

			IEnumerator<Int32> enumerator = candidate.Ports.GetEnumerator();
			return enumerator.MoveNext() && enumerator.Current != -1 && !enumerator.MoveNext();
		}

		/// <summary>
		/// Boundary nodes always count. Otherwise, and only when the flag is set, a separator
		/// counts with more than two connections and any other equipment with more than two ports.
		/// </summary>
		private static Boolean IsSplitterOnSecondaryPort(Equipment candidate, Boolean conditionalCheckFirstOfPeeks)
		{
			if (IsBoundaryNode(candidate)) return true;
			if (!conditionalCheckFirstOfPeeks) return false;

			if (candidate is TwoPhaseSeparator || candidate is ThreePhaseSeparator)
			{
				return candidate.GetConnections().Count() > 2;
			}
			else
				return candidate.Ports.Count() > 2;
		}
		/// <summary>
		/// Uses the port on this node's side of the connection. An advanced well gives true for a
		/// non-injection port; any other node gives true for a port above 0 or when it accepts no
		/// incoming connections.
		/// </summary>
		private static Boolean DoesNextNodeConnectToThisNodesStartPort(Equipment node, Connection connection)
		{
			var startPort = (node == connection.StartEquipment) ? connection.StartPort : connection.EndPort;
			var isWell = node as WellHead;
			if (isWell != null && isWell.IsAdvancedType())
			{
				return !isWell.IsConnectedPortInjection(startPort);
			}
			else
			{
				return startPort > 0 || node.MaximumIncomingConnections == 0;
			}
		}
		/// <summary>
		/// Counterpart of the start-port test: an advanced well's injection port, or port 0 on a
		/// node that accepts incoming connections. For non-negative ports the two tests give
		/// opposite results.
		/// </summary>
		private static Boolean DoesNextNodeConnectToThisNodesEndPort(Equipment node, Connection connection)
		{
			var startPort = (node == connection.StartEquipment) ? connection.StartPort : connection.EndPort;
			var isWell = node as WellHead;
			if (isWell != null && isWell.IsAdvancedType())
			{
				return isWell.IsConnectedPortInjection(startPort);
			}
			else
			{
				return startPort == 0 && node.MaximumIncomingConnections > 0;
			}
		}

		/// <summary>
		/// Interior nodes are ignored, so branches with equal keys are equal whatever lies between
		/// their ends.
		/// </summary>
		public override Boolean Equals(Object obj)
		{
			var that = obj as Branch;
			return that != null && this.Key.Equals(that.Key);
		}

		public override Int32 GetHashCode()
		{
			// XOR of the key parts gives equal hashes for equal keys.
			return this.Key.Item1 ^ this.Key.Item2 ^ this.Key.Item3;
		}
	}
}
