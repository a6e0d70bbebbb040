/*
 * Forms the base view model for one node of a navigator tree. It holds display, check, expansion,
 * selection and edit state with change notification, plus a child collection exposed through an
 * optionally sorted collection view. Subclasses supply children, command bindings and menu items
 * through the protected Get...Internal hooks, and Refresh reconciles the child collection against
 * the children hook. Expanding or selecting a node expands its parent, which for TreeItemViewModel
 * parents repeats up toward the root. Only the parentless root tracks the selection array, through
 * SetSelectedNodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.UI.Tree
{
	[Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming", StripAfterObfuscation = true)]
	public abstract class TreeItemViewModel : ViewModel, INavigatorNode, IDisposable
	{
		/// <summary>
		/// Fixed at construction; decides whether ChildNodesView gets a NavigatorNodeComparer when
		/// the view is first created.
		/// </summary>
		private readonly bool _sortChildren;
		/// <summary>
		/// Reaches the UI only through ChildNodesView; within this class only Refresh adds or
		/// removes entries.
		/// </summary>
		private readonly ObservableCollection<INavigatorNode> _childNodes;

		/// <summary>
		/// Meaningful only on the root; starts as an empty array so SetSelectedNodes can enumerate
		/// it before any selection exists.
		/// </summary>
		private INavigatorNode[] _selectedNodes;
		private ListCollectionView _childNodesView;

		private INavigatorNode _parent;

		private string _displayName;

		/// <summary>
		/// Protected so a subclass can write the state directly without notification and then raise
		/// it later through UpdateIsChecked.
		/// </summary>
		protected bool _isChecked;
		private bool _isExpanded;
		private bool _isVisible;
		private bool _isEnabled;
		private bool _isInEditMode;
		private bool _isSelected;
		private bool _isActive;
		private bool _isLoading;

		/// <summary>
		/// New nodes start checked, visible and enabled, but collapsed, unselected and not editing,
		/// with no children until Refresh runs.
		/// </summary>
		protected TreeItemViewModel(INavigatorNode parent, object dataSource, bool sortChildren = false)
		{
			_parent = parent;
			_isChecked = true;
			_isVisible = true;
			_isEnabled = true;

			_sortChildren = sortChildren;
			_childNodes = new ObservableCollection<INavigatorNode>();
			_selectedNodes = new INavigatorNode[0];
			DataSource = dataSource;
		}

		public object DataSource { get; private set; }

		public override string Title
		{
			get
			{
				return DisplayName;
			}
		}

		public virtual bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		public virtual bool IsLoading
		{
			get
			{
				return _isLoading;
			}
			protected set
			{
				if (_isLoading != value)
				{
					_isLoading = value;
					OnPropertyChanged("IsLoading");
					OnPropertyChanged("DisplayNameWithChildCount");
				}
			}
		}

		/// <summary>
		/// Reads the live child count; for example, 3 children produce the with-count format
		/// holding DisplayName and 3. While IsLoading, the loading format wins whatever the count.
		/// Child changes raise no notification for this property, so Refresh raises it explicitly.
		/// </summary>
		public string DisplayNameWithChildCount
		{
			get
			{
				string displayNameWithChildCount;

				if (IsLoading)
				{
					displayNameWithChildCount = string.Format(CoreStrings.TreeItemDisplayNameLoadingFormat, DisplayName);
				}
				else if (_childNodes != null && _childNodes.Any())
				{
					displayNameWithChildCount = string.Format(CoreStrings.TreeItemDisplayNameWithCountFormat, DisplayName, _childNodes.Count);
				}
				else
				{
					displayNameWithChildCount = DisplayName;
				}

				return displayNameWithChildCount;
			}
		}

		public bool HasChildren
		{
			get
			{
				return _childNodes != null && _childNodes.Any();
			}
		}

		/// <summary>
		/// Calls GetMenuElementsInternal on every read, so an override that builds its items runs
		/// again each time.
		/// </summary>
		public bool HasMenuItems
		{
			get
			{
				var menuElements = GetMenuElementsInternal();

				return menuElements != null && menuElements.Any();
			}
		}

		public bool HasParent
		{
			get
			{
				return Parent != null;
			}
		}

		public override ImageSource Image
		{
			get
			{
				return null;
			}
		}

		public virtual bool IsChecked
		{
			get
			{
				return _isChecked;
			}
			set
			{
				if (_isChecked != value)
				{
					_isChecked = value;
					OnPropertyChanged("IsChecked");
				}
			}
		}

		public void UpdateIsChecked()
		{
			OnPropertyChanged("IsChecked");
		}

		public virtual object ContentLeft
		{
			get { return null; }
		}

		/// <summary>
		/// Builds a new collection on every read, and returns null rather than an empty collection
		/// when the hook returns null or holds no CommandBinding.
		/// </summary>
		public CommandBindingCollection CommandBindings
		{
			get
			{
				var commandBindingsInternal = GetCommandBindingsInternal();

				if (commandBindingsInternal == null || !commandBindingsInternal.OfType<CommandBinding>().Any())
				{
					return null;
				}
				return new CommandBindingCollection(commandBindingsInternal);
			}
		}

		public virtual bool IsCheckBoxVisible
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Unlike the other flags, this raises a change notification on every set, even when the
		/// value is unchanged.
		/// </summary>
		public bool IsActive
		{
			get
			{
				return _isActive;
			}
			set
			{
				_isActive = value;
				OnPropertyChanged("IsActive");
			}
		}

		public virtual bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			set
			{
				if (_isEnabled != value)
				{
					_isEnabled = value;
					OnPropertyChanged("IsEnabled");
				}
			}
		}

		public bool IsVisible
		{
			get
			{
				return _isVisible;
			}
			set
			{
				if (_isVisible != value)
				{
					_isVisible = value;
					OnPropertyChanged("IsVisible");
				}
			}
		}

		public bool IsExpanded
		{
			get
			{
				return _isExpanded;
			}
			set
			{
				if (_isExpanded != value)
				{
					// Expansion propagates upward before this node's flag changes. Setting true on
					// a deep node expands its parent, and so on up the chain, so the node is
					// reachable in the tree. Collapsing touches neither parents nor children.
					if (value && Parent != null && !Parent.IsExpanded)
					{
						Parent.IsExpanded = true;
					}

					_isExpanded = value;
					OnPropertyChanged("IsExpanded");
				}
			}
		}

		public bool IsInEditMode
		{
			get
			{
				return _isInEditMode;
			}
			set
			{
				if (_isInEditMode != value)
				{
					_isInEditMode = value;
					OnPropertyChanged("IsInEditMode");
				}
			}
		}

		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			// Private, so selection changes only through SetSelectedNodes, which keeps each node's
			// flag in step with the root's array.
			private set
			{
				if (_isSelected != value)
				{
					if (value && Parent != null && !Parent.IsExpanded)
					{
						// The selected node (or child node) needs to be visible.
						Parent.IsExpanded = true;
					}

					// Deselecting a node also ends its inline edit.
					if (!value && IsInEditMode)
					{
						IsInEditMode = false;
					}

					_isSelected = value;
					OnPropertyChanged("IsSelected");
				}
			}
		}

		public string DisplayName
		{
			get
			{
				return _displayName;
			}
			set
			{
				if (_displayName != value)
				{
					_displayName = value;
					OnPropertyChanged("DisplayName");
					OnPropertyChanged("DisplayNameWithChildCount");
				}
			}
		}

		/// <summary>
		/// Returns a new list copy on every read, or null when the hook returns null.
		/// </summary>
		public IList MenuItems
		{
			get
			{
				var menuElements = GetMenuElementsInternal();
				return menuElements != null ? menuElements.ToList() : null;
			}
		}

		public INavigatorNode Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				if (_parent != value)
				{
					_parent = value;
					OnPropertyChanged("Parent");
				}
			}
		}

		/// <summary>
		/// Created lazily from WPF's default view of the child collection, so every binding to that
		/// default view shares it; the comparer is assigned only at creation.
		/// </summary>
		public ListCollectionView ChildNodesView
		{
			get
			{
				if (_childNodesView == null)
				{
					_childNodesView = (ListCollectionView)CollectionViewSource.GetDefaultView(_childNodes);
					if (_sortChildren)
					{
						_childNodesView.CustomSort = new NavigatorNodeComparer();
					}
				}

				return _childNodesView;
			}
		}

		public bool HasValidationIssue
		{
			get; set;
		}

		/// <summary>
		/// A child sets this to ask its parent's next Refresh to reposition it in the sorted view;
		/// Refresh clears it.
		/// </summary>
		public bool RequiresSort
		{ 
			get; set;
		}

		// <summary>
		// Gets the selected child nodes. Only the root ('Unit') node will get this method called.
		// An exception is thrown if a non-root node's SelectedNodes property is accessed.
		// </summary>
		public virtual INavigatorNode[] SelectedNodes
		{
			get
			{
				if (Parent != null)
				{
					throw new InvalidOperationException("This method is intended to be accessed by root nodes only.");
				}

				return _selectedNodes;
			}
			private set
			{
				if (Parent != null)
				{
					throw new InvalidOperationException("This method is intended to be accessed by root nodes only.");
				}

				_selectedNodes = value;
				OnPropertyChanged("SelectedNodes");
			}
		}

		// <summary>
		// Sets the selected child nodes. Only the root ('Unit') node will get this method called.
		// An exception is thrown if a non-root node's SelectedNodes property is accessed.
		// </summary>
		public virtual void SetSelectedNodes(params INavigatorNode[] nodes)
		{
			if (Parent != null)
			{
				throw new InvalidOperationException("This method is intended to be accessed by root nodes only.");
			}

			// Clears only nodes that leave the selection, so a node in both arrays keeps
			// IsSelected true with no false-then-true churn. For example, old [A, B] and new [B,
			// C] clears A, then sets B and C. The lazy query reads _selectedNodes, which is
			// replaced only in the last step.
			var unSelectedItems = _selectedNodes.OfType<TreeItemViewModel>().Where(i => !nodes.Contains(i));
			foreach (var item in unSelectedItems)
			{
				item.IsSelected = false;
			}

			foreach (var item in nodes.OfType<TreeItemViewModel>())
			{
				item.IsSelected = true;
			}

			// ToArray stores a copy, so later edits to the caller's array don't change the
			// selection, and every call stores a new array reference.
			SelectedNodes = nodes.ToArray();
		}

		// <summary>
		// Updates the items in the child node collection, such that there is a matching one for
		// each of the child elements - items being added or removed as necessary.
		// </summary>
		public virtual void Refresh()
		{
			// When the hook returns null, the children and the count notification are left as they
			// are. Null entries in the source are skipped, and any entry that is not an
			// INavigatorNode throws before the collection changes.
			var childrenSource = GetChildNodesInternal();
			if (childrenSource != null)
			{
				var elementList = new List<INavigatorNode>();
				foreach (var tmpElem in childrenSource)
				{
					if (tmpElem != null)
					{
						var navigatorNode = tmpElem as INavigatorNode;
						if (navigatorNode == null)
						{
							throw new NotSupportedException("Children must implement INavigatorNode");
						}

						elementList.Add(navigatorNode);
					}
				}

				// Except uses default equality and drops duplicates, so a node listed twice
				// appears once. Existing children keep their positions and new ones are appended;
				// for example, current [A, B] with source [B, C] adds C and then removes A,
				// leaving [B, C].
				INavigatorNode[] elementsToAdd = elementList.Except(_childNodes).ToArray();
				foreach (var navigatorNode in elementsToAdd)
				{
					_childNodes.Add(navigatorNode);
				}

				INavigatorNode[] elementsToRemove = _childNodes.Except(elementList).ToArray();
				foreach (var t in elementsToRemove)
				{
					_childNodes.Remove(t);
				}

				// Passing a flagged child through EditItem and CommitEdit makes the view re-place
				// just that item under its sort. Without a view the flag is only cleared, since
				// the view sorts all items when it is first built.
				var navigatorNodesSelectedToSort = _childNodes.Where(i => i.RequiresSort).ToArray();
				foreach (var navigatorNode in navigatorNodesSelectedToSort)
				{
					navigatorNode.RequiresSort = false;
					if (_childNodesView != null)
					{
						_childNodesView.EditItem(navigatorNode);
						_childNodesView.CommitEdit();
					}
				}

				OnPropertyChanged("DisplayNameWithChildCount");
			}
		}

		// <summary>
		// Searches for a child node with the specified data source.
		// </summary>
		// <returns>The matching child node, or null.</returns>
		protected virtual TreeItemViewModel FindChildByDataSource(object dataSource)
		{
			// Searches depth-first, checking each child before its subtree, and returns the first
			// DataSource match by Equals. Only children already added by Refresh are searched, and
			// each one must be a TreeItemViewModel or the foreach cast throws.
			if (dataSource == null)
			{
				return null;
			}

			foreach (TreeItemViewModel child in _childNodes)
			{
				if (child.DataSource != null && child.DataSource.Equals(dataSource))
				{
					return child;
				}

				var childMatch = child.FindChildByDataSource(dataSource);
				if (childMatch != null)
				{
					return childMatch;
				}
			}

			return null;
		}

		protected virtual IEnumerable GetChildNodesInternal()
		{
			// Default base implementation returns no child nodes; override as necessary.
			return null;
		}

		protected virtual IList GetCommandBindingsInternal()
		{
			// Default base implementation returns no commands; override as necessary.
			return null;
		}

		protected virtual ICollection<object> GetMenuElementsInternal()
		{
			// Default base implementation returns no menu elements; override as necessary
			return null;
		}
	}
}
