// Written for the build: the implementation class that PipesimVersionSeabedImplAccessor creates is missing. It is
// written in the pattern of the implementations present: values in the root part's column of the
// property's name, references and collections through the association of the property's name.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    public class PipesimVersionSeabedImpl : SeabedDOGObject, IImplPipesimVersion
    {
        /// <summary>Deletes this version record; it owns no other objects.</summary>
        internal bool Delete()
        {
            return Delete(DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection());
        }

        internal PipesimVersionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal PipesimVersionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplPipesimVersion);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public string AppName
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "AppName"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "AppName", value, false, 0); }
        }

        public string AppVersionLabel
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "AppVersionLabel"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "AppVersionLabel", value, false, 0); }
        }

        public string DatabaseVersionFrom
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "DatabaseVersionFrom"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "DatabaseVersionFrom", value, false, 0); }
        }

        public string DatabaseVersionTo
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "DatabaseVersionTo"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "DatabaseVersionTo", value, false, 0); }
        }

        public int Id
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "Id"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "Id", value, false); }
        }

        public DateTime InsertDate
        {
            get { return GetDate(GetRootPart(EntityCreateOption.Never), "InsertDate"); }
            set { PutDate(GetRootPart(EntityCreateOption.IfMissing), "InsertDate", value, false); }
        }

        public string InsertUser
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "InsertUser"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "InsertUser", value, false, 0); }
        }

        public DateTime SaveDate
        {
            get { return GetDate(GetRootPart(EntityCreateOption.Never), "SaveDate"); }
            set { PutDate(GetRootPart(EntityCreateOption.IfMissing), "SaveDate", value, false); }
        }

        public DateTime UpdateDate
        {
            get { return GetDate(GetRootPart(EntityCreateOption.Never), "UpdateDate"); }
            set { PutDate(GetRootPart(EntityCreateOption.IfMissing), "UpdateDate", value, false); }
        }

        public string UpdateUser
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "UpdateUser"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "UpdateUser", value, false, 0); }
        }

        bool IEquatable<IImplPipesimVersion>.Equals(IImplPipesimVersion other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("AppName", new[] { "AppName" });
                rootMap.Add("AppVersionLabel", new[] { "AppVersionLabel" });
                rootMap.Add("DatabaseVersionFrom", new[] { "DatabaseVersionFrom" });
                rootMap.Add("DatabaseVersionTo", new[] { "DatabaseVersionTo" });
                rootMap.Add("Id", new[] { "Id" });
                rootMap.Add("InsertDate", new[] { "InsertDate" });
                rootMap.Add("InsertUser", new[] { "InsertUser" });
                rootMap.Add("SaveDate", new[] { "SaveDate" });
                rootMap.Add("UpdateDate", new[] { "UpdateDate" });
                rootMap.Add("UpdateUser", new[] { "UpdateUser" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
