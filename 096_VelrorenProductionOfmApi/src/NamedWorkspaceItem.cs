namespace Velroren.Production.Ofm.Api
{
    using Velroren.Production.Ofm.Api.Internals;
    using System.Runtime.Serialization;

    /// <summary>
    /// A <see cref="Workspace"/> element that has a human-readable name.
    /// </summary>
    [DataContract]
    public class NamedWorkspaceItem : WorkspaceItem
    {
        private string _name;
        private string _path;

        /// <summary>
        /// Initializes a new instance of the <see cref="NamedWorkspaceItem"/> class.
        /// </summary>
        protected NamedWorkspaceItem()
        {
        }

        internal NamedWorkspaceItem(WorkspaceItemId id, string name)
            : base(id)
        {
            this.Name = name;
        }

        internal NamedWorkspaceItem(WorkspaceItemId id, string name, uint internalIndex)
            : base(id, internalIndex)
        {
            this.Name = name;
        }

        /// <summary>
        /// Gets the name of the workspace item.
        /// </summary>
        [DataMember]
        public string Name
        {
            get => _name;
            internal set => _name = value;
        }

        /// <summary>
        /// Gets the name used by the unique locator.
        /// </summary>
        internal virtual string UniqueName => this.Name;

        /// <summary>
        /// Gets the human-readable description of the location of the item in the workspace tree.
        /// </summary>
        public virtual string Path => _path ?? (_path = $@"\{WorkspaceItemTypeForType(this.GetType())}\{this.Name}\");
    }
}
