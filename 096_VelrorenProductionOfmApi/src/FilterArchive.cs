namespace Velroren.Production.Ofm.Api
{
    using System.Runtime.Serialization;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Ofm.Api.Internals;

    /// <summary>
    /// <para>This class represents a filter archive.</para>
    /// </summary>
    [WorkspaceItem(WorkspaceItemType.FilterArchive)]
    [DataContract]
    public sealed class FilterArchive : NamedWorkspaceItem, IEntitySource
    {
        private RgbaColor _rgbaColor;
        private Entity _entity;

        internal FilterArchive()
        {
        }

        /// <summary>
        /// Copies the id, name, index and colour from the given archive, and stores the supplied
        /// entity as the cached entity.
        /// </summary>
        internal FilterArchive(FilterArchive filterArchive, Entity entity)
            : base(filterArchive.Id, filterArchive.Name, filterArchive.internalIndex)
        {
            _rgbaColor = filterArchive._rgbaColor;
            _entity = entity;
        }

        #region IEntitySource

        /// <summary>
        /// Reuses the cached entity unless it is missing or has been filtered. In either case a
        /// fresh, unfiltered entity with a new id is built, so callers never receive a filtered
        /// one.
        /// </summary>
        Entity IObjectSource<Entity>.GetSourcedObject()
        {
            if (_entity == null || _entity.IsFiltered)
            {
                var id = WorkspaceItemId.New(Id.WorkspaceId, WorkspaceItemType.Entity);
                _entity = new Entity(id, Name, this);
            }
            return _entity;
        }

        #endregion

        #region Internal constructors

        internal FilterArchive(WorkspaceItemId id, string name, uint internalIndex) :
            base(id, name, internalIndex)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Color used when representing this archived filter.
        /// </summary>
        [DataMember(Order = 0)]
        public RgbaColor RgbaColor
        {
            get { return _rgbaColor; }
            internal set { _rgbaColor = value; }
        }

        #endregion
    }
}
