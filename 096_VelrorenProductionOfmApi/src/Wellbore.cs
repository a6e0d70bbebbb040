/*
 * Represents a wellbore that can supply an entity for itself, creating and caching one on demand.
 * It reads its trajectory from the workspace's deviation collection by its own unique name. The
 * color is the only member declared here that is serialized.
 */
using Velroren.Production.Ofm.Api.Internals;
using System.Runtime.Serialization;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// A wellbore in an OFM workspace 
    /// </summary>
    [WorkspaceItemAttribute(WorkspaceItemType.Wellbore)]
    [DataContract]
    public sealed class Wellbore : NamedWorkspaceItem, IEntitySource, IObjectSource<Entity>
    {
        private RgbaColor _rgbaColor;
        private Entity _entity;

        internal Wellbore()
        {
        }

        /// <summary>
        /// Copies the id, name, index and color from the given wellbore, but stores the supplied
        /// entity instead of the source's cached one.
        /// </summary>
        internal Wellbore(Wellbore wellbore, Entity entity)
            : base(wellbore.Id, wellbore.Name, wellbore.internalIndex)
        {
            _rgbaColor = wellbore._rgbaColor;
            // The supplied entity is stored as the cached entity.
            _entity = entity;
        }

        internal Wellbore(WorkspaceItemId id, string name, uint internalIndex)
            : base(id, name, internalIndex)
        {
        }

        Entity IObjectSource<Entity>.GetSourcedObject()
        {
            // A new entity, with a fresh id in this wellbore's workspace, replaces the cached one
            // when none exists yet or when the cached one is filtered.
            if (_entity == null || _entity.IsFiltered)
            {
                WorkspaceItemId newId = WorkspaceItemId.New(Id.WorkspaceId, WorkspaceItemType.Entity);
                _entity = new Entity(newId, Name, this);
            }
            return _entity;
        }

        /// <summary>
        /// The trajectory information (if any)
        /// </summary>
        public Deviation Deviation
        { 
            get 
            {
                // Goes through Workspace.Deviations, so this throws WorkspaceUnloadedException
                // once the workspace has been unloaded.
                return Workspace.Deviations.GetItemOrDefault(UniqueName);
            }
        }

        /// <summary>
        /// A color representation assigned to the wellbore
        /// </summary>
        [DataMember(Order = 0)]
        public RgbaColor RgbaColor 
        { 
            get { return _rgbaColor; }
            internal set { _rgbaColor = value; }
        }
    }
}
