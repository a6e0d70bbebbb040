using Velroren.Production.Ofm.Api;
using System.Collections.ObjectModel;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// Tree node for the entity pane. AllChildren holds every child; Children is the subset shown
    /// after the search filter and is rebuilt from AllChildren on each filter pass.
    /// </summary>
    public class EntityPaneTreeNode
    {
        /// <summary>
        /// Gets the label for this node
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// Gets or sets the entity represented by this node
        /// </summary>
        public IEntitySource Entity { get; protected set; }

        /// <summary>
        /// Gets or sets the categorytype for this node
        /// </summary>
        public CategoryType CategoryType { get; protected set; }

        /// <summary>
        /// Gets or sets children that would be present if not for a view filter
        /// </summary>
        public ObservableCollection<EntityPaneTreeNode> AllChildren { get; protected set; }

        /// <summary>
        /// Gets or sets direct child entities of this entity
        /// </summary>
        public ObservableCollection<EntityPaneTreeNode> Children { get; protected set; }

        /// <summary>
        /// Gets or sets whether the node is currently expanded
        /// </summary>
        public bool IsExpanded { get; set; }

        /// <summary>
        /// False only for plain label nodes made by the name-only constructor; entity and category
        /// nodes can be dragged.
        /// </summary>
        public bool IsDraggable { get; protected set; }

        /// <summary>
        /// Node for a single entity such as a completion, wellbore or category value.
        /// </summary>
        public EntityPaneTreeNode(string Name, IEntitySource Entity)
        {
            this.Name = Name;
            this.Entity = Entity;
            this.CategoryType = CategoryType.None;
            AllChildren = new ObservableCollection<EntityPaneTreeNode>();
            Children = new ObservableCollection<EntityPaneTreeNode>();
            IsDraggable = true;
        }

        /// <summary>
        /// Top-level group node with no entity; TopNodeType says which group it heads.
        /// </summary>
        public EntityPaneTreeNode(string Name, CategoryType TopNodeType)
        {
            this.Name = Name;
            Entity = null;
            this.CategoryType = TopNodeType;
            AllChildren = new ObservableCollection<EntityPaneTreeNode>();
            Children = new ObservableCollection<EntityPaneTreeNode>();
            IsDraggable = true;
        }

        /// <summary>
        /// Label-only node with no entity or category; it cannot be dragged.
        /// </summary>
        public EntityPaneTreeNode(string Name)
        {
            this.Name = Name;
            Entity = null;
            this.CategoryType = CategoryType.None;
            AllChildren = new ObservableCollection<EntityPaneTreeNode>();
            Children = new ObservableCollection<EntityPaneTreeNode>();
            IsDraggable = false;
        }
    }
}
