/*
 * A node in a collection tree held by a DbHierarchy, carrying a collection's identifiers, name,
 * type, revision and case data. Two factories build nodes: a case selection node with Revision -1,
 * or a collection revision node. AddChild links a child only when its ParentCollectionID matches
 * this node's CollectionID, while HierarchyParent is set separately. The Walk methods move up or
 * down the tree as long as a predicate returns true. DisplayName uses the owner's hierarchy type
 * and style, plus name clashes with the parent or children, to decide whether to append the
 * revision.
 */
using NORVOTOR.Data.PSEntities;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NORVOTOR.Data
{
	public class HierarchyNode : IDbTreeNode
	{
		#region Collection Access

		/// <summary>
		/// Changed only by AddChild and RemoveChild; Children exposes it read-only.
		/// </summary>
		private List<HierarchyNode> _children;

		#endregion

		#region Constructors

		private HierarchyNode(DbHierarchy owner)
		{
			Owner = owner;
			_children = new List<HierarchyNode>();
		}

		#endregion

		#region Static Creation

		/// <summary>
		/// Revision -1 marks a node without a revision, and DisplayName never adds a revision
		/// suffix for it. Path stays null.
		/// </summary>
		internal static HierarchyNode NewCaseSelectionNode(DbHierarchy owner,
			long collId, string collName, long parentId, long timeSeriesRootId, string collType, int treeLevel,
			string caseType, string caseTimeStamp)
		{
			return new HierarchyNode(owner)
			{
				CollectionID = collId,
				Name = collName,
				ParentCollectionID = parentId,
				TimeSeriesRootID = timeSeriesRootId,
				TreeLevel = treeLevel,
				CollectionType = collType,
				CaseType = caseType,
				CaseTimeStamp = caseTimeStamp,
				Revision = -1
			};
		}

		/// <summary>
		/// TimeSeriesRootID, CaseType and CaseTimeStamp keep their defaults of 0 and null.
		/// </summary>
		internal static HierarchyNode NewCollectionRevisionNode(DbHierarchy owner,
			long collId, string collName, long parentId, string collType, int revision, string path, int treeLevel)
		{
			return new HierarchyNode(owner)
			{
				CollectionID = collId,
				Name = collName,
				ParentCollectionID = parentId,
				CollectionType = collType,
				Revision = revision,
				Path = path,
				TreeLevel = treeLevel
			};
		}

		/// <summary>
		/// Copies the data fields and Owner but not HierarchyParent, children, Parent, ToolTip or
		/// ItemsSource, so the clone starts unlinked.
		/// </summary>
		internal HierarchyNode Clone()
		{
			return new HierarchyNode(Owner)
			{
				CollectionID = CollectionID,
				Name = Name,
				ParentCollectionID = ParentCollectionID,
				TimeSeriesRootID = TimeSeriesRootID,
				TreeLevel = TreeLevel,
				CollectionType = CollectionType,
				CaseType = CaseType,
				CaseTimeStamp = CaseTimeStamp,
				Revision = Revision,
				Path = Path
			};
		}

		#endregion

		#region Properties

		public long CollectionID { get; private set; }
		public string Name { get; private set; }
		public long ParentCollectionID { get; private set; }
		public long TimeSeriesRootID { get; private set; }
		public int TreeLevel { get; private set; }
		public string CollectionType { get; private set; }
		public string CaseType { get; private set; }
		public string CaseTimeStamp { get; private set; }
		public int Revision { get; private set; }
		public string Path { get; private set; }
		public HierarchyNode HierarchyParent { get; internal set; }
		public DbHierarchy Owner { get; internal set; }
		/// <summary>
		/// Null without an owner, so CanRead and GetCollectionEntity need Owner set.
		/// </summary>
		public PSDbConnection Connection { get { return (Owner == null) ? null : Owner.Connection; } }

		public PetroSIM_Collections GetCollectionEntity()
		{
			return Owner.GetCollectionEntity(this.CollectionID);
		}

		public bool CanRead()
		{
			return Connection.CanReadCollection(CollectionID, ParentCollectionID, SecurableName, CollectionType, true);
		}

		/// <summary>
		/// A null or empty prefix, or a name that does not start with it, leaves Name unchanged.
		/// Example: prefix "Case_" turns "Case_A" into "A".
		/// </summary>
		internal void RemovePrefix(string prefix)
		{
			if (!string.IsNullOrEmpty(prefix))
			{
				var len = prefix.Length;
				if (Name.StartsWith(prefix))
				{
					Name = Name.Substring(len);
				}
			}
		}

		#endregion

		#region IDbTreeNode Members

		public string DisplayName
		{
			get
			{
				bool add_revision = false;
				// A suffix is added only for case selection hierarchies and nodes with a real
				// revision. It also requires one of these: ByRevision style, a parent with the
				// same Name, or a child with the same SecurableName.
				if (HierarchyType.CaseSelection == Owner.HierarchyType && -1 != Revision)
				{
					if (HierarchyStyle.ByRevision == Owner.HierarchyStyle)
					{
						add_revision = true;
					}
					else if ((null != HierarchyParent) && (Name == HierarchyParent.Name))
					{
						add_revision = true;
					}
					else if ((null != _children) && (_children.Any((child) => SecurableName == child.SecurableName)))
					{
						add_revision = true;
					}
				}

				string display_name = PetroSIM_Collections.GetDisplayName(Name, null, Path);
				// Example: Revision 3 produces the display name followed by " (Revision 3)".
				return (add_revision) ? (display_name + " (Revision " + Revision.ToString() + ")") : display_name;
			}
			set
			{
				// The value is computed from the node, so assigning it through the interface
				// throws.
				throw new NotSupportedException();
			}
		}

		public string SecurableName
		{
			get
			{
				return PetroSIM_Collections.GetSecurableName(Name, null, Path);
			}
		}
		public string ToolTip
		{
			get;
			set;
		}

		public IDbTreeNode Parent
		{
			get;
			set;
		}

		public IEnumerable ItemsSource
		{
			get;
			set;
		}

		public string UniqueSearchId
		{
			get
			{
				// Example: CollectionID 42, Name "Feed", Revision -1 gives "42 - Feed - Revision
				// -1".
				return string.Format("{0} - {1} - Revision {2}", CollectionID, Name, Revision);
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion

		#region Child/Parent Handling

		public ICollection<HierarchyNode> Children { get { return _children.AsReadOnly(); } }

		internal void AddChild(HierarchyNode node)
		{
			// Only the ID link is checked. HierarchyParent is not set here, and the same node can
			// be added more than once.
			if (node.ParentCollectionID != CollectionID)
			{
				throw new ArgumentException("Added node is not a child of current node.");
			}

			_children.Add(node);
		}

		internal void RemoveChild(HierarchyNode node)
		{
			if (node.ParentCollectionID != CollectionID)
			{
				throw new ArgumentException("Removed node is not a child of current node.");
			}

			// List.Remove drops the first matching reference and does nothing if the node is
			// absent.
			_children.Remove(node);
		}

		public override string ToString()
		{
			// IDs of zero or below print as "Unknown Collection".
			if (CollectionID > 0)
			  return Name + " (CollectionID = " + CollectionID + ")";
			else 
			  return "Unknown Collection";
		}

		/// <summary>
		/// The predicate sees this node first. The walk stops at the first node for which it
		/// returns false; that node is visited but its parent is not.
		/// </summary>
		public void WalkMyselfToParent(Func<HierarchyNode, bool> predicate)
		{
			if (predicate.Invoke(this))
			{
				WalkParent(predicate);
			}
		}

		public void WalkParent(Func<HierarchyNode, bool> predicate)
		{
			if ((null != HierarchyParent) && (predicate.Invoke(HierarchyParent)))
			{
				HierarchyParent.WalkParent(predicate);
			}
		}

		public void WalkMyselfToChildren(Func<HierarchyNode, bool> predicate)
		{
			if (predicate.Invoke(this))
			{
				WalkChildren(predicate);
			}
		}

		public void WalkChildren(Func<HierarchyNode, bool> predicate)
		{
			// Iterates from last to first, so the predicate may remove the current child from this
			// list without skipping siblings. A false result skips only that child's subtree.
			for (int index = _children.Count - 1; index >= 0; --index)
			{
				HierarchyNode child = this._children[index];
				if (predicate.Invoke(child))
				{
					child.WalkChildren(predicate);
				}
			}
		}

		#endregion

		/// <summary>
		/// Follows HierarchyParent links to the top node, and returns this node when it has no
		/// parent.
		/// </summary>
		public HierarchyNode GetRootNode()
		{
			HierarchyNode rootNode = this;

			WalkParent(delegate (HierarchyNode parent)
			{
				rootNode = parent;
				return true;
			});

			return rootNode;
		}
	}
}
