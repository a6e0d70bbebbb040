/*
 * Attaches to a WPF TreeView. When IsEnabled is true and a new selected-nodes array is set, it
 * expands the tree down to the array's last node and scrolls that node's item into view. The
 * change callback first walks Parent links up to the tree's DataContext to build a path from root
 * to target. It then descends through the item containers one level at a time. When a container
 * has not been generated yet, it forces creation through reflection on non-public ItemsControl and
 * Panel members.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace Velroren.Production.Engineering.UI.Tree
{
	public class NavigatorNodeAutoScrollBehavior : Behavior<System.Windows.Controls.TreeView>
	{
		/// <summary>
		/// Only a change of this value runs the callback, so setting the same array reference again
		/// does nothing; each request needs a new array.
		/// </summary>
		public static readonly DependencyProperty SelectedNodesProperty = DependencyProperty.Register(
			"SelectedNodes",
			typeof(INavigatorNode[]),
			typeof(NavigatorNodeAutoScrollBehavior),
			new FrameworkPropertyMetadata(null, OnSelectedNodesChanged));

		/// <summary>
		/// Registered without metadata, so it defaults to false and the behavior stays inactive
		/// until this is set.
		/// </summary>
		public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register(
			"IsEnabled",
			typeof(bool),
			typeof(NavigatorNodeAutoScrollBehavior));

		/// <summary>
		/// Set-only wrapper; the value is read through the dependency property.
		/// </summary>
		public INavigatorNode[] SelectedNodes
		{
			set { SetValue(SelectedNodesProperty, value); }
		}

		public bool IsEnabled
		{
			get { return (bool)GetValue(IsEnabledProperty); }
			set { SetValue(IsEnabledProperty, value); }
		}

		private static void OnSelectedNodesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var navigatorNodeAutoScrollBehavior = (NavigatorNodeAutoScrollBehavior)d;
			if (!navigatorNodeAutoScrollBehavior.IsEnabled)
			{
				return;
			}

			var nodes = e.NewValue as INavigatorNode[];

			if (nodes == null || !nodes.Any())
			{
				return;
			}

			// Last node is the one to be selected
			var nodeToSelect = nodes.Last();

			// Build hierarchy of nodes from the node to be selected to the root
			var nodesToSelect = new List<INavigatorNode> { nodeToSelect };
			// The walk stops at the tree's DataContext, which acts as the root whose children fill
			// the top level, so the root itself is never searched for. For example, target C with
			// parents B and A, and DataContext A, gives the path [B, C].
			var ancestorNode = nodeToSelect.Parent;
			while (ancestorNode != null && ancestorNode != navigatorNodeAutoScrollBehavior.AssociatedObject.DataContext)
			{
				nodesToSelect.Insert(0, ancestorNode);
				ancestorNode = ancestorNode.Parent;
			}

			// Find the tree view item for each node in hierarchy from root to selected node
			ItemsControl parentContainer = navigatorNodeAutoScrollBehavior.AssociatedObject;
			// Each pass looks for one path node's container inside the previous node's container,
			// so every ancestor must be expanded before its children can be found.
			foreach (var nodeToSelectInHierarchy in nodesToSelect)
			{
				var treeViewItem = parentContainer.ItemContainerGenerator.ContainerFromItem(nodeToSelectInHierarchy) as TreeViewItem;
				// A null container means none is generated for the item yet, as with virtualized
				// items off screen. The steps below build the items host, attach its generator and
				// scroll the index into view so that a container gets generated.
				if (treeViewItem == null)
				{
					parentContainer.ApplyTemplate();
					// The items presenter is looked up by its template part name; when it is
					// missing, a layout pass builds the visual tree instead.
					var itemsPresenter = (ItemsPresenter)parentContainer.Template.FindName("ItemsHost", parentContainer);
					if (itemsPresenter != null)
					{
						itemsPresenter.ApplyTemplate();
					}
					else
					{
						parentContainer.UpdateLayout();
					}

					// Precondition: the items host must be a VirtualizingPanel, otherwise this
					// cast throws.
					var itemsHostPanel = (VirtualizingPanel)UnsafeInternalMembers.GetItemsHost(parentContainer);
					UnsafeInternalMembers.CallEnsureGenerator(itemsHostPanel);

					var index = parentContainer.Items.IndexOf(nodeToSelectInHierarchy);
					if (index < 0)
					{
						throw new System.InvalidOperationException(string.Format("Node '{0}' cannot be found in container", nodeToSelectInHierarchy));
					}

					// Bringing the index into view makes the panel generate that container, which
					// ContainerFromIndex then returns.
					itemsHostPanel.BringIndexIntoViewPublic(index);
					treeViewItem = parentContainer.ItemContainerGenerator.ContainerFromIndex(index) as TreeViewItem;
				}

				if (treeViewItem == null)
				{
					throw new System.InvalidOperationException(string.Format("Tree view item cannot be found or created for node '{0}'", nodeToSelectInHierarchy));
				}

				// The target is only scrolled into view, not expanded; each ancestor is expanded
				// and becomes the container searched next.
				if (nodeToSelectInHierarchy == nodeToSelect)
				{
					treeViewItem.BringIntoView();
					break;
				}

				treeViewItem.IsExpanded = true;
				parentContainer = treeViewItem;
			}
		}

		/// <summary>
		/// Holds reflection handles for a non-public ItemsControl property and a non-public Panel
		/// method, resolved once by the static field initializers.
		/// </summary>
		internal static class UnsafeInternalMembers
		{
			internal static Panel GetItemsHost(ItemsControl itemsControl)
			{
				return ItemsHostPropertyInfo.GetValue(itemsControl, null) as Panel;
			}

			/// <summary>
			/// Invokes Panel's non-public EnsureGenerator so the host panel is connected to its
			/// owner's item container generator before index-based generation is requested.
			/// </summary>
			internal static void CallEnsureGenerator(Panel panel)
			{
				EnsureGeneratorMethodInfo.Invoke(panel, null);
			}

			internal static readonly PropertyInfo ItemsHostPropertyInfo =
				typeof(ItemsControl).GetProperty(
					"ItemsHost",
					BindingFlags.Instance | BindingFlags.NonPublic);

			internal static readonly MethodInfo EnsureGeneratorMethodInfo =
				typeof(Panel).GetMethod(
					"EnsureGenerator",
					BindingFlags.Instance | BindingFlags.NonPublic);
		}
	}
}
