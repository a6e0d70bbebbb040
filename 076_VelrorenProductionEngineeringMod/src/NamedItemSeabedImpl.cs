namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    /// <summary>
    /// The Seabed implementation of a model item with a name and an active flag.
    /// </summary>
    public abstract partial class NamedItemSeabedImpl : ModelItemSeabedImpl, IImplNamedItem
    {
        internal NamedItemSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal NamedItemSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public bool IsActive
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsActive") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsActive", value ? 1 : 0, false); }
        }

        public string Name
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Name"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Name", value, false, 0); }
        }

        bool IEquatable<IImplNamedItem>.Equals(IImplNamedItem other)
        {
            return Equals((object)other);
        }
    }
}
