/*
 * Describes one tree node for a collection, holding its display text, parent link, items and
 * hierarchy style. The style alone decides the two editability flags: revision styles make roots
 * editable but not branches, Orphans makes both editable, and other styles give null. ToString
 * shows the collection type when it has one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace NORVOTOR.Data
{
    /// <summary>
    /// Because this is a struct, assigning it copies every property, so changes made through a copy
    /// leave the original untouched.
    /// </summary>
    public struct CollectionTypeNode : IDbTreeNode
    {
        public string DisplayName { get; set; }
        public string ToolTip { get; set; }
        public IDbTreeNode Parent { get; set; }
        public IEnumerable ItemsSource { get; set; }
        /// <summary>
        /// The search id always mirrors DisplayName, and setting it throws, so callers must change
        /// DisplayName instead.
        /// </summary>
        public string UniqueSearchId { get => DisplayName; set => throw new System.NotSupportedException(); }
        public string CollectionType { get; set; }
        public string DefaultImageSrc { get; set; }
        public HierarchyStyle HierarchyStyle { get; set; }

        public bool IsHierarchy { get; set;  }

        public string NamePrefix { get; set; }
        public bool IsHidden { get; set; }
        public string MergeWith { get; set; }

        public bool? RootNodesEditable
        {
            get
            {
                if (HierarchyStyle.ByRevision == HierarchyStyle || HierarchyStyle.TipRevision == HierarchyStyle)
                {
                    return true;
                }

                if (HierarchyStyle.Orphans == HierarchyStyle)
                {
                    return true;
                }

                return null;
            }
        }

        public bool? BranchNodesEditable
        {
            get
            {
                if (HierarchyStyle.ByRevision == HierarchyStyle || HierarchyStyle.TipRevision == HierarchyStyle)
                {
                    return false;
                }

                if (HierarchyStyle.Orphans == HierarchyStyle)
                {
                    return true;
                }

                return null;
            }
        }

        /// <summary>
        /// An empty or null CollectionType falls back to DisplayName: with CollectionType "" and
        /// DisplayName "Parts", this returns "Parts".
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(CollectionType))
            {
                return DisplayName;
            }

            return CollectionType;
        }
    }
}
