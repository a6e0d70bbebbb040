// Written for the build: the implementation class that HeatTransferOptionsSeabedImplAccessor creates is missing. It is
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

    public class HeatTransferOptionsSeabedImpl : ModelItemSeabedImpl, IImplHeatTransferOptions
    {
        internal HeatTransferOptionsSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal HeatTransferOptionsSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplHeatTransferOptions);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public PipeBurialMethod BurialMethod
        {
            get { return (PipeBurialMethod)GetInt(GetRootPart(EntityCreateOption.Never), "BurialMethod"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "BurialMethod", (int)value, false); }
        }

        public bool EnableHydrateSubcoolCalc
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "EnableHydrateSubcoolCalc") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "EnableHydrateSubcoolCalc", value ? 1 : 0, false); }
        }

        public FilmCoeffMethod FilmMethod
        {
            get { return (FilmCoeffMethod)GetInt(GetRootPart(EntityCreateOption.Never), "FilmMethod"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "FilmMethod", (int)value, false); }
        }

        public bool IsActive
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsActive") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsActive", value ? 1 : 0, false); }
        }

        public double UValueMultiplier
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "UValueMultiplier"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "UValueMultiplier", value, false); }
        }

        bool IEquatable<IImplHeatTransferOptions>.Equals(IImplHeatTransferOptions other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("BurialMethod", new[] { "BurialMethod" });
                rootMap.Add("EnableHydrateSubcoolCalc", new[] { "EnableHydrateSubcoolCalc" });
                rootMap.Add("FilmMethod", new[] { "FilmMethod" });
                rootMap.Add("IsActive", new[] { "IsActive" });
                rootMap.Add("UValueMultiplier", new[] { "UValueMultiplier" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
