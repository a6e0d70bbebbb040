/*
 * Defines a simple tree node whose search id is its display name, and builds a node's path by
 * following Parent links to the root and joining the ids from root to leaf.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NORVOTOR.Data
{
	public struct DbTreeNode : IDbTreeNode
	{
		public string DisplayName { get; set; }
		public string ToolTip { get; set; }
		public IDbTreeNode Parent { get; set; }
		public IEnumerable ItemsSource { get; set; }
		public string UniqueSearchId
		{
			get
			{
				return this.DisplayName;
			}

			set
			{
				// The search id always mirrors DisplayName, so setting it directly throws.
				throw new NotSupportedException();
			}
		}
	}
	public static class DbTreeNodeExtensions
	{
		public static string GetPath(this IDbTreeNode node, string pathSeparator)
		{
			List<IDbTreeNode> pathStack = new List<IDbTreeNode>();

			IDbTreeNode currentNode = node;
			while (currentNode != null)
			{
				pathStack.Add(currentNode);
				currentNode = currentNode.Parent;
			}

			pathStack.Reverse();

			// For example, leaf "T" under "S" under root "Db" with separator "." gives "Db.S.T".
			return pathStack.Select(n => n.UniqueSearchId).Aggregate((accum, item) => accum + pathSeparator + item);
		}
	}
}
