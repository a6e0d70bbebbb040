using System;
using System.Runtime.Serialization;

// The types that the workspace state of older versions names, which the workspace's binder
// (ProductionWorkspace.WorkspaceStateSerializationBinder) maps onto these: each reads the old
// object and keeps nothing of it, as ObsoleteUnusedClass does.
namespace Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS
{
    [Serializable]
    public class DomainObjectState : ISerializable
    {
        public DomainObjectState(SerializationInfo si, StreamingContext context)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }

    [Serializable]
    public class DistributionArc : ISerializable
    {
        public DistributionArc(SerializationInfo si, StreamingContext context)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }

    [Serializable]
    public class SavedXMLValueAccessor : ISerializable
    {
        public SavedXMLValueAccessor(SerializationInfo si, StreamingContext context)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }

    [Serializable]
    public class SavedXMLValueAccessorImpl : ISerializable
    {
        public SavedXMLValueAccessorImpl(SerializationInfo si, StreamingContext context)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }

    [Serializable]
    public class ObsoleteSeabedElement : ISerializable
    {
        public ObsoleteSeabedElement(SerializationInfo si, StreamingContext context)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }

    [Serializable]
    public class ObsoleteSeaLevel : ISerializable
    {
        public ObsoleteSeaLevel(SerializationInfo si, StreamingContext context)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }

    [Serializable]
    public class ObsoleteArc : ISerializable
    {
        public ObsoleteArc(SerializationInfo si, StreamingContext context)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }

}

namespace Velroren.Production.Engineering.Model.Infrastructure
{
    public static class DatasourceConstraints
    {
        [Serializable]
        public class ConstraintsHandler : ISerializable
        {
            public ConstraintsHandler(SerializationInfo si, StreamingContext context)
            {
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
            }
        }
    }
}
