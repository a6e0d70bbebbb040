// Written for the build: the implementation class that VpcGasLiftValveSeabedImplAccessor creates is missing. It is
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

    public class VpcGasLiftValveSeabedImpl : ModelItemSeabedImpl, IImplVpcGasLiftValve
    {
        internal VpcGasLiftValveSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal VpcGasLiftValveSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplVpcGasLiftValve);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double BellowArea
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "BellowArea"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "BellowArea", value, false); }
        }

        public string Manufacturer
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Manufacturer"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Manufacturer", value, false, 0); }
        }

        public double PortSize
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PortSize"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PortSize", value, false); }
        }

        public double Ptro
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Ptro"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Ptro", value, false); }
        }

        public string Series
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Series"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Series", value, false, 0); }
        }

        public string ValveType
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "ValveType"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "ValveType", value, false, 0); }
        }

        public string VpcRawData
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "VpcRawData"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "VpcRawData", value, false, 0); }
        }

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("BellowArea", new[] { "BellowArea" });
                rootMap.Add("Manufacturer", new[] { "Manufacturer" });
                rootMap.Add("PortSize", new[] { "PortSize" });
                rootMap.Add("Ptro", new[] { "Ptro" });
                rootMap.Add("Series", new[] { "Series" });
                rootMap.Add("ValveType", new[] { "ValveType" });
                rootMap.Add("VpcRawData", new[] { "VpcRawData" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
