namespace Velroren.Production.Ofm.Api
{
    using System.Runtime.Serialization;
    using Velroren.Production.Ofm.Api.Internals;

    /// <summary>
    /// <para>This class represents the global settings.</para>
    /// </summary>
    [WorkspaceItem(WorkspaceItemType.GlobalSettings)]
    [DataContract]
    public sealed class GlobalSettings : NamedWorkspaceItem
    {
        #region Internal constructors

        internal GlobalSettings()
        {
        }

        internal GlobalSettings(WorkspaceItemId id, string name, uint internalIndex) :
            base(id, name, internalIndex)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the workspace's default unit system.
        /// </summary>
        public UnitSystem UnitSystem
        {
            get { return Workspace.UnitSystem; }
            internal set { Workspace.UnitSystem = value; }
        }

        /// <summary>
        /// Gets or sets the workspace's default multiplier mode.
        /// </summary>
        public MultiplierMode MultiplierMode
        {
            get { return Workspace.MultiplierMode; }
            internal set { Workspace.MultiplierMode = value; }
        }

        /// <summary>
        /// Gets or sets the workspace's default normalization mode.
        /// </summary>
        public bool NormalizationMode
        {
            get { return Workspace.NormalizationMode; }
            internal set { Workspace.NormalizationMode = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user-defined
        /// aliases should be used as display names rather than 
        /// the item names.
        /// </summary>
        public bool UseAliasAsDisplayName
        {
            get { return Workspace.UseAliasAsDisplayName; }
            internal set { Workspace.UseAliasAsDisplayName = value; }
        }

        #endregion
    }
}
