// Written for the build: the implementation class that ProductionLogDataSeabedImplAccessor creates is missing. It is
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

    public class ProductionLogDataSeabedImpl : ModelItemSeabedImpl, IImplProductionLogData
    {
        internal ProductionLogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal ProductionLogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplProductionLogData);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public DateTime Date
        {
            get { return GetDate(GetRootPart(EntityCreateOption.Never), "Date"); }
            set { PutDate(GetRootPart(EntityCreateOption.IfMissing), "Date", value, false); }
        }

        public double DoubleValue
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DoubleValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DoubleValue", value, false); }
        }

        public string Measurement
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Measurement"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Measurement", value, false, 0); }
        }

        public string PropertyPath
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "PropertyPath"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "PropertyPath", value, false, 0); }
        }

        public string StringValue
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "StringValue"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "StringValue", value, false, 0); }
        }

        bool IEquatable<IImplProductionLogData>.Equals(IImplProductionLogData other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("Date", new[] { "Date" });
                rootMap.Add("DoubleValue", new[] { "DoubleValue" });
                rootMap.Add("Measurement", new[] { "Measurement" });
                rootMap.Add("PropertyPath", new[] { "PropertyPath" });
                rootMap.Add("StringValue", new[] { "StringValue" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
