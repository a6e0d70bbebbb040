// Written for the build: the implementation class that BaseCatalogPumpDataSeabedImplAccessor creates is missing. It is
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

    public abstract class BaseCatalogPumpDataSeabedImpl : ModelItemSeabedImpl, IImplBaseCatalogPumpData
    {
        internal BaseCatalogPumpDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal BaseCatalogPumpDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplBaseCatalogPumpData);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double BaseSpeed
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "BaseSpeed"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "BaseSpeed", value, false); }
        }

        public string Manufacturer
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Manufacturer"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Manufacturer", value, false, 0); }
        }

        public string Model
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Model"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Model", value, false, 0); }
        }

        public double OperatingSpeed
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OperatingSpeed"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OperatingSpeed", value, false); }
        }

        public bool ShowPower
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "ShowPower") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "ShowPower", value ? 1 : 0, false); }
        }

        bool IEquatable<IImplBaseCatalogPumpData>.Equals(IImplBaseCatalogPumpData other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("BaseSpeed", new[] { "BaseSpeed" });
                rootMap.Add("Manufacturer", new[] { "Manufacturer" });
                rootMap.Add("Model", new[] { "Model" });
                rootMap.Add("OperatingSpeed", new[] { "OperatingSpeed" });
                rootMap.Add("ShowPower", new[] { "ShowPower" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
