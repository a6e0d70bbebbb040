/*
 * A data source whose contents are saved and restored through ISerializable. GetObjectData writes
 * the store name, the data model name, the id counter and every object in the root cache. The
 * private constructor rebuilds the store, model, metamodel and accessor from those values, then
 * holds the objects it read in tempObjects until SetManager moves them into the cache. A counter
 * guarded by idLock, shared by GetUniqueId and SetNextId, supplies the ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    [Serializable]
    public class FlatFileDataSource : OdtDataSource, ISerializable
    {
        private const int CurrentVersion = 1;
        private const string VersionTag = "Version";
        private const string NextIdTag = "NextId";
        private const string ObjectsTag = "Objects";
        private const string DataStoreNameTag = "DataStoreName";
        private const string DataModelNameTag = "DataModel";

        public FlatFileDataSource(string name, FlatFileConnection connection, string dataModelName)
            : base(name, connection, dataModelName)
        {
        }

        #region OdtDataSource Members

        protected override IStructuredDataAccessor MakeDataAccessor(OdtCacheApi cacheApi, AbstractDataSourceConnection connection)
        {
            return new NullDataAccessor(this, cacheApi, connection);
        }

        /// <summary>
        /// Ignores entity: returns the counter value and then increments it under idLock, so
        /// concurrent callers get distinct ids; with the default start, the first call returns
        /// 10001 and the next 10002.
        /// </summary>
        public override int GetUniqueId(IEntityDefinition entity)
        {
            lock (idLock)
            {
                return this.nextId++;
            }
        }

        #endregion OdtDataSource Members

        #region Constructors\Destructor

        public void SetNextId(int nextId)
        {
            lock (idLock)
            {
                this.nextId = nextId;
            }
        }

        /// <summary>
        /// Calls base.SetManager first, so Cache is read only after the manager is set. Objects
        /// held from deserialization are then attached if they are DataObject, and added to the
        /// root cache under their DurableId.
        /// </summary>
        public override void SetManager(INuDataSourceManager dataSourceManager)
        {
            base.SetManager(dataSourceManager);
            if (this.tempObjects != null)
            {
                var cache = this.Cache.GetRootCache();
                foreach (var item in this.tempObjects)
                {
                    if (item is DataObject)
                        ((DataObject)item).Attach(Cache);
                    ((IDictionary<DurableId, IDictionaryObjectEx>)cache).Add(item.DurableId, item);
                }
                // Cleared so a later SetManager call does not add the same objects again.
                this.tempObjects = null;
            }
        }

        #endregion Constructors\Destructor

        #region ISerializable Members

        private FlatFileDataSource(SerializationInfo info, StreamingContext context)
        {
            string dataStoreName = info.GetString(DataStoreNameTag);

            InitializeDataStore(dataStoreName);
            InitializeDataModel(info.GetString(DataModelNameTag));
            InitializeMetaModel();
            InitializeAccessor(new OdtCacheApi(this), new FlatFileConnection(dataStoreName, null));

            // Restores the counter, so new ids continue after those handed out before saving.
            this.nextId = info.GetInt32(NextIdTag);

            this.tempObjects = (IDictionaryObjectEx[])info.GetValue(ObjectsTag, typeof(IDictionaryObjectEx[]));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(VersionTag, CurrentVersion);
            info.AddValue(DataStoreNameTag, this.Id);
            info.AddValue(DataModelNameTag, this.DataModelName);
            info.AddValue(NextIdTag, this.nextId);
            // Saves an array snapshot of every value in the root cache; the constructor reads it
            // back as IDictionaryObjectEx[].
            info.AddValue(ObjectsTag, this.Cache.GetRootCache().Values.ToArray());
        }
        #endregion ISerializable Members

        #region Fields

        private readonly object idLock = new object();
        private int nextId = 10001;
        private IDictionaryObjectEx[] tempObjects;

        #endregion Fields
    }
}
