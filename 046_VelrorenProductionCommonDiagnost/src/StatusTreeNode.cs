/*
 * Wraps one status reader as a tree node that loads its children lazily and shows only those its
 * owning tree's FilterPredicate accepts. GetChildrenFromReader consumes the reader once: it turns
 * the reader's children into nodes in a master list and then disposes it. After that, entry data
 * comes from the StatusData built in the constructor. ApplyOptions rebuilds the visible Nodes from
 * the master list and recurses into each included child.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Velroren.Production.Common.Diagnostics.Ui.WinForms
{
	public class StatusTreeNode : TreeNode, IStatusFlags, IStatusEntry
    {
        private List<StatusTreeNode> _allNodes = new List<StatusTreeNode>();

        private IStatusReader _reader;
        private StatusData _data;

        private static string TruncateString(string originalString, out bool bTruncated)
        {
            bTruncated = false;
            // Null or empty text is returned unchanged, with the flag left false.
            if (string.IsNullOrEmpty(originalString))
            {
                return originalString;
            }

            // Strictly speaking, it will only draw the first 259 characters. 
            // However, there seems to be an issue under Win7 where drawing 
            // a few more characters causes row height issues. 
            // Therefore we need to truncate more aggressively than one might
            // otherwise think.
            if (originalString.Length >= 259)
            {
                // Now just truncate
                var sNewString = string.Copy(originalString);
                // A 300-character message becomes 256 characters plus "...", 259 in all; a
                // 258-character message is kept whole.
                sNewString = sNewString.Truncate(256);
                bTruncated = true;
                return sNewString + "...";
            }

            return originalString;
        }

		public StatusTreeNode(IStatusReader reader, bool isIsolated)
            : base(reader.Message)
        {
            _reader = reader;
            // This must be set before IsIsolated below, because Kind reads from it.
            _data = new StatusData(_reader);

            HasErrors = _reader.HasErrors;
            HasWarnings = _reader.HasWarnings;

            IsIsolated = (isIsolated || Kind == StatusEntryKind.IsolatedFolder);

            // This replaces the text the base constructor set. When the text is cut, the tooltip
            // shows the full message; otherwise it shows the description if there is one, else the
            // message.
            var text = TruncateString(reader.Message, out var bTruncated);
            Text = text;

            ToolTipText = bTruncated
                ? reader.Message
                : (!string.IsNullOrEmpty(reader.Description) ? reader.Description : reader.Message);
            // The normal image uses the closed icon and the selected image uses the open one.
            ImageIndex = StatusTreeControl.CalculateImageIndex(false, reader.Kind, _reader.HasErrors, _reader.HasWarnings, isIsolated);
            SelectedImageIndex = StatusTreeControl.CalculateImageIndex(true, reader.Kind, _reader.HasErrors, _reader.HasWarnings, isIsolated);

        }

        public void GetChildrenFromReader()
        {
            if (_reader != null)
            {
                var children = _reader.Children;
                if (children != null)
                {
                    foreach (var node in children)
                    {
                        // Children inherit isolation, so everything under an isolated folder is
                        // drawn isolated.
                        _allNodes.Add(new StatusTreeNode(node, this.IsIsolated));
                    }
                }

                ((IDisposable)_reader).Dispose();
                _reader = null;
            }
        }

        public void ApplyOptions()
        {
            GetChildrenFromReader();
            ApplyOptions(StatusTree);
        }

        public void ApplyOptions(StatusTreeControl tree)
        {
            Nodes.Clear();

            // A null tree, as for a node not attached to a StatusTreeControl, leaves no visible
            // children.
            if (tree == null)
            {
                return;
            }

            foreach (var stn in _allNodes)
            {
                var incl = tree.FilterPredicate(stn);
                if (incl)
                {
                    Nodes.Add(stn);
                    // Recursing here rebuilds the whole visible subtree below this node.
                    stn.ApplyOptions();
                }
            }
        }

        #region Properties

        public StatusTreeControl StatusTree
        {
            // This is null when the node is detached or its tree is not a StatusTreeControl.
            get { return TreeView as StatusTreeControl; }
        }

        #endregion

        #region IStatusEntry Members

        public virtual StatusEntryKind Kind
        {
            get { return _data.Kind; }
        }

        public virtual DateTime Timestamp
        {
            get { return _data.Timestamp; }
        }

        public virtual Guid Classification
        {
            get { return _data.Classification; }
        }

        public virtual String Message
        {
            get { return _data.Message; }
        }

        public virtual String Description
        {
            get { return _data.Description; }
        }

        public virtual IEnumerable<KeyValuePair<String, String>> AdditionalProperties
        {
            get { return _data.AdditionalProperties; }
        }

        #endregion

        #region IStatusFlags Members

        public virtual bool HasErrors { get; protected set; }

        public virtual bool HasWarnings { get; protected set; }

        #endregion

        public virtual bool IsIsolated { get; protected set; }

        public bool IsFolder
        {
            get { return Kind == StatusEntryKind.Folder || Kind == StatusEntryKind.IsolatedFolder; }
        }

        public int GetVisibleNodeCount(StatusTreeControl tree)
        {
            // Non-folders return 0 without loading children. For folders, the count comes from
            // rebuilding Nodes with the given tree's filter, so this call also changes what is
            // shown.
            if (Kind != StatusEntryKind.Folder && Kind != StatusEntryKind.IsolatedFolder)
            {
                return 0;
            }
            GetChildrenFromReader();
            ApplyOptions(tree);
            return Nodes.Count;
        }
    }
}
