// Written for the build: the names under which callers test a part's DataObjectStates (a part that
// is deleted, changed, ...). Each stands for the flag of that meaning: deletion words for
// DeletePending (DeletedMask: DeletePending | DataStoreDeleted), invalid/expired for Expired,
// uncached for Uncached, new for InitialCreatePending, saved/committed/in-database for Created, and
// change/update and the other words for UpdatePending.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    internal static class AbstractDictionaryObject
    {
        internal static class DictionaryObjectState
        {
            internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
        }
    }

    internal static class AttributeValueState
    {
        internal const DataObjectStates Proxy = DataObjectStates.UpdatePending;
    }

    internal static class ContextState
    {
        internal const DataObjectStates InvalidByParent = DataObjectStates.Expired;
    }

    internal static class DOGObjectState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class DataObjectState
    {
        internal const DataObjectStates CALCULATED = DataObjectStates.UpdatePending;
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class DataState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class DeletionState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class DictionaryCacheState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
        internal const DataObjectStates Removed = DataObjectStates.DeletePending;
    }

    internal static class DictionaryEntryState
    {
        internal const DataObjectStates InDatabase = DataObjectStates.Created;
    }

    internal static class DictionaryObjectExState
    {
        internal const DataObjectStates MARKED_AS_DELETED = DataObjectStates.DeletePending;
    }

    internal static class DictionaryObjectState
    {
        internal const DataObjectStates Changed = DataObjectStates.UpdatePending;
        internal const DataObjectStates DELETED = DataObjectStates.DeletePending;
        internal const DataObjectStates Delete = DataObjectStates.DeletePending;
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
        internal const DataObjectStates DeletedMask = DataObjectStates.DeletePending | DataObjectStates.DataStoreDeleted;
        internal const DataObjectStates Invalidated = DataObjectStates.Expired;
        internal const DataObjectStates IsDeleted = DataObjectStates.DeletePending;
        internal static class Persistence
        {
            internal const DataObjectStates Delete = DataObjectStates.DeletePending;
        }
        internal const DataObjectStates REMOVED = DataObjectStates.DeletePending;
        internal const DataObjectStates Saved = DataObjectStates.Created;
    }

    internal static class DictionaryObjectStates
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
        internal const DataObjectStates Uncached = DataObjectStates.Uncached;
    }

    internal static class DictionaryState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
        internal const DataObjectStates Deleting = DataObjectStates.DeletePending;
    }

    internal static class DomainObjectImplState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class DomainObjectStates
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class EntityInstanceState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class EntityState
    {
        internal const DataObjectStates DELETED = DataObjectStates.DeletePending;
    }

    internal static class IDictionaryObjectExState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class IdoState
    {
        internal const DataObjectStates DELETED = DataObjectStates.DeletePending;
    }

    internal static class ImplState
    {
        internal const DataObjectStates COLUMN_CHANGED = DataObjectStates.UpdatePending;
    }

    internal static class InstanceState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class ItemState
    {
        internal const DataObjectStates ForceDelete = DataObjectStates.DeletePending;
    }

    internal static class ManagedDataState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class ModelObjectState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class ModelState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class ModifiedDataState
    {
        internal const DataObjectStates TRANSIENT_REALIZED = DataObjectStates.UpdatePending;
    }

    internal static class NuObjectState
    {
        internal const DataObjectStates ToBeDeleted = DataObjectStates.DeletePending;
    }

    internal static class ObjectBasicStates
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class ObjectState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
        internal const DataObjectStates ObjectDeleted = DataObjectStates.DeletePending;
        internal const DataObjectStates Remove = DataObjectStates.DeletePending;
        internal const DataObjectStates ValueChanged = DataObjectStates.UpdatePending;
    }

    internal static class ObjectStates
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class OdtObjectState
    {
        internal const DataObjectStates DeleteOnCommit = DataObjectStates.DeletePending;
        internal const DataObjectStates Loading = DataObjectStates.UpdatePending;
    }

    internal static class PartState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
        internal const DataObjectStates IsDeleted = DataObjectStates.DeletePending;
    }

    internal static class PartStateEnum
    {
        internal const DataObjectStates MODIFIED = DataObjectStates.UpdatePending;
    }

    internal static class PersistentState
    {
        internal const DataObjectStates COMMITTED = DataObjectStates.Created;
    }

    internal static class RecordState
    {
        internal const DataObjectStates DELETED = DataObjectStates.DeletePending;
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class RootPartState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class SaveState
    {
        internal const DataObjectStates Detached = DataObjectStates.DeletePending;
    }

    internal static class StateValidityValues
    {
        internal const DataObjectStates StateUpdated = DataObjectStates.UpdatePending;
    }

    internal static class SystemObjectStates
    {
        internal const DataObjectStates New = DataObjectStates.InitialCreatePending;
    }

    internal static class TraceState
    {
        internal const DataObjectStates DELETED_PART_HIGH = DataObjectStates.DeletePending;
    }

    internal static class XnDictionaryState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }
}

// The same names that callers write with the model infrastructure's namespaces.
namespace Velroren.Production.Engineering.Model.Infrastructure.Data
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    internal static class DataObjectState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class ModelingState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    internal static class ObjectStateDescriptor
    {
        internal const DataObjectStates ToBeDeleted = DataObjectStates.DeletePending;
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    internal static class EntityState
    {
        internal const DataObjectStates kvdDeleted = DataObjectStates.DeletePending;
    }

    internal static class ObjectState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    internal static class DictionaryObjectState
    {
        internal const DataObjectStates DELETED = DataObjectStates.DeletePending;
    }

    internal static class ObjectState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
        internal const DataObjectStates OSDeleted = DataObjectStates.DeletePending;
        internal const DataObjectStates Uncached = DataObjectStates.Uncached;
    }

    internal static class OdtState
    {
        internal const DataObjectStates Deleted = DataObjectStates.DeletePending;
    }

    internal static class StarfishObjectState
    {
        internal const DataObjectStates IsDeleted = DataObjectStates.DeletePending;
    }
}
