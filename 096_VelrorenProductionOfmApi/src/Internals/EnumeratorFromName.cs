namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// Class used to wrap a sequence of names (strings) and provide an enumeration of them.  The resulting enumeration will be lazily-evaluated
    /// WorkspaceItems of the given itemType in the given workspaceId via the platform item loader.
    /// </summary>
    internal class EnumeratorFromName<T> : EnumeratorFromNameReference<T>, IAdd<string> where T : NamedWorkspaceItem
    {
        private ushort _workspaceId;
        private WorkspaceItemType _itemType;

        public EnumeratorFromName(ushort workspaceId, WorkspaceItemType itemType)
        {
            _workspaceId = workspaceId;
            _itemType = itemType;
        }

        public void Add(string name)
        {
            // Only a name is stored here. The item is resolved through the platform when it is
            // enumerated.
            Add(new WorkspaceItemNameReference<T>(_workspaceId, _itemType, name));
        }
    }
}
