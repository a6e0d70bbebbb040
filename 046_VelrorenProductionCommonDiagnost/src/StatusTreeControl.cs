/*
 * Displays a hierarchy of status entries as a WinForms tree, with icons taken from one image list
 * shared by all instances. LoadStatus wraps each top-level reader in a StatusTreeNode and keeps it
 * in a master list. ApplyOptions rebuilds the visible nodes from that list through
 * FilterPredicate, and each node repeats that filtering for its own children. Expanding a node
 * filters its children again, so a new FilterPredicate shows on the next ApplyOptions call or
 * expansion. CalculateImageIndex maps an entry's kind and flags onto the image layout built in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velroren.Production.Common.Diagnostics.Ui.WinForms
{
	[Serializable]
	public class StatusTreeControl : TreeView
	{
		#region Private (static) Members

		
		[NonSerialized]
		private static ImageList _imageList = null;

		[NonSerialized]
		private static int _regionClosedIndex;
		[NonSerialized]
		private static int _regionOpenIndex;
		[NonSerialized]
		private static int _messageIndex;
		[NonSerialized]
		private static int _exceptionIndex;
		[NonSerialized]
		private static int _warningIndex;
		[NonSerialized]
		private static int _errorIndex;

	
		#endregion

		public StatusTreeControl()
		{
			InitializeComponent();
			
			// The default filter accepts every node, so all entries show until a caller sets
			// another predicate.
			FilterPredicate = DoNothingFilter;
			
			ShowNodeToolTips = true;

			// CalculateImageIndex depends on this add order: closed region 0-3, isolated closed
			// 4-7, open region 8-11, isolated open 12-15, then message 16, exception 17, warning
			// 18 and error 19, with their isolated forms at 20-23. Each region group runs plain,
			// warning, error, error plus warning, and each isolated group sits 4 after its plain
			// one, so reordering or inserting images breaks the index arithmetic.
			if (_imageList == null)
			{
				_imageList = new ImageList();
				_imageList.ColorDepth = ColorDepth.Depth32Bit;

				#region Region (closed)
				_regionClosedIndex = _imageList.Images.Add(ImageResources.region_closed, Color.Transparent);
				_imageList.Images.Add(ImageResources.region_closed_warning, Color.Transparent);
				_imageList.Images.Add(ImageResources.region_closed_error, Color.Transparent);
				_imageList.Images.Add(ImageResources.region_closed_error_warning, Color.Transparent);
				#endregion

				#region Isolated Region (closed)
				_imageList.Images.Add(ImageResources.isolated_region_closed, Color.Transparent);
				_imageList.Images.Add(ImageResources.isolated_region_closed_warning, Color.Transparent);
				_imageList.Images.Add(ImageResources.isolated_region_closed_error, Color.Transparent);
				_imageList.Images.Add(ImageResources.isolated_region_closed_error_warning, Color.Transparent);
				#endregion

				#region Region (open)
				_regionOpenIndex = _imageList.Images.Add(ImageResources.region_open, Color.Transparent);
				_imageList.Images.Add(ImageResources.region_open_warning, Color.Transparent);
				_imageList.Images.Add(ImageResources.region_open_error, Color.Transparent);
				_imageList.Images.Add(ImageResources.region_open_error_warning, Color.Transparent);
				#endregion

				#region Isolated Region (open)
				_imageList.Images.Add(ImageResources.isolated_region_open, Color.Transparent);
				_imageList.Images.Add(ImageResources.isolated_region_open_warning, Color.Transparent);
				_imageList.Images.Add(ImageResources.isolated_region_open_error, Color.Transparent);
				_imageList.Images.Add(ImageResources.isolated_region_open_error_warning, Color.Transparent);
				#endregion

				_messageIndex = _imageList.Images.Add(ImageResources.message, Color.Transparent);
				_exceptionIndex = _imageList.Images.Add(ImageResources.exception, Color.Transparent);
				_warningIndex = _imageList.Images.Add(ImageResources.warning, Color.Transparent);
				_errorIndex = _imageList.Images.Add(ImageResources.error, Color.Transparent);

				#region Isolated Message/Exception/Warning/Error
				_imageList.Images.Add(ImageResources.isolated_message, Color.Transparent);
				_imageList.Images.Add(ImageResources.isolated_exception, Color.Transparent);
				_imageList.Images.Add(ImageResources.isolated_warning, Color.Transparent);
				_imageList.Images.Add(ImageResources.isolated_error, Color.Transparent);
				#endregion

			}
			ImageList = _imageList;
		}


		#region Public Methods

		public void LoadStatus(IEnumerable<IStatusReader> readers)
		{
			Nodes.Clear();
			// Both the visible nodes and the master list are cleared, so a null argument leaves an
			// empty tree.
			_allNodes.Clear();

			if (readers == null)
			{
				return;
			}

			foreach(var r in readers)
			{
				// Top-level nodes start non-isolated, but the node constructor still marks an
				// IsolatedFolder entry as isolated.
				var n = new StatusTreeNode(r, false);
				_allNodes.Add(n);
			}

			ApplyOptions();
		}
		#endregion

        /// <summary>
        /// Holds every top-level node, including those the filter hides; Nodes holds only the
        /// visible subset and is rebuilt from this list.
        /// </summary>
        [NonSerialized]
        private readonly List<StatusTreeNode> _allNodes = new List<StatusTreeNode>();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<StatusTreeNode, bool> FilterPredicate { get; set; }

        private bool DoNothingFilter(StatusTreeNode node)
        {
            return true;
        }
        #region Public Methods

        public void ApplyOptions()
        {
            Nodes.Clear();

            // Each node loads its children once and is then filtered. The first node.ApplyOptions
            // runs while the node is detached, so StatusTree is null and its children are only
            // cleared. The call after Nodes.Add can reach this control's FilterPredicate and
            // rebuilds the visible subtree.
            foreach (var node in _allNodes)
            {
                node.GetChildrenFromReader();
                node.ApplyOptions();

                var incl = FilterPredicate(node);
                if (incl)
                {
                    Nodes.Add(node);
                    node.ApplyOptions();
                }
            }
        }

		#endregion

        #region Event Handlers

        /// <summary>
        /// Re-filters a node's children just before it opens, so they match the current
        /// FilterPredicate.
        /// </summary>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            var n = e.Node as StatusTreeNode;
            if (n != null)
            {
                n.ApplyOptions();
            }

            base.OnBeforeExpand(e);
        }
        #endregion

        /// <summary>
        /// Example: an open folder with warnings and errors gives 8 + 1 + 2 = 11, the open
        /// error-plus-warning image. A closed IsolatedFolder with errors gives 0 + 2 + 4 = 6, and
        /// an isolated warning gives 18 + 4 = 22. Kinds not listed stay at index 0.
        /// </summary>
        public static int CalculateImageIndex(
            bool isOpen,
            StatusEntryKind kind,
            bool hasErrors,
            bool hasWarnings,
            bool isIsolated)
        {
            bool isFolder = false;
            int index = 0;
            switch (kind)
            {
                case StatusEntryKind.Error:
                    index = _errorIndex;
                    break;
                case StatusEntryKind.Exception:
                    index = _exceptionIndex;
                    break;
                case StatusEntryKind.IsolatedFolder:
                    index = isOpen ? _regionOpenIndex : _regionClosedIndex;
                    // An IsolatedFolder is always drawn isolated, whatever the caller passes.
                    isIsolated = true;
                    isFolder = true;
                    break;
                case StatusEntryKind.Info:
                    index = _messageIndex;
                    break;
                case StatusEntryKind.Folder:
                    index = isOpen ? _regionOpenIndex : _regionClosedIndex;
                    isFolder = true;
                    break;
                case StatusEntryKind.Warning:
                    index = _warningIndex;
                    break;
            }

            if (isFolder)
            {
                if (hasWarnings)
                {
                    index++;
                }
                if (hasErrors)
                {
                    index += 2;
                }
            }

            if (isIsolated)
            {
                index += 4;
            }

            return index;
        }

        #region IDiposable Support

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components;
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

		#endregion

    }
}
