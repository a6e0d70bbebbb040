// Written for the build: the implementation class that GISElevationSettingsSeabedImplAccessor creates is missing. It is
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

    public class GISElevationSettingsSeabedImpl : ModelItemSeabedImpl, IImplGISElevationSettings
    {
        internal GISElevationSettingsSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal GISElevationSettingsSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplGISElevationSettings);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double ElevationInterval
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ElevationInterval"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ElevationInterval", value, false); }
        }

        public int ElevationMaxPoints
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "ElevationMaxPoints"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "ElevationMaxPoints", value, false); }
        }

        public ElevationSourceType ElevationSourceType
        {
            get { return (ElevationSourceType)GetInt(GetRootPart(EntityCreateOption.Never), "ElevationSourceType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "ElevationSourceType", (int)value, false); }
        }

        bool IEquatable<IImplGISElevationSettings>.Equals(IImplGISElevationSettings other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("ElevationInterval", new[] { "ElevationInterval" });
                rootMap.Add("ElevationMaxPoints", new[] { "ElevationMaxPoints" });
                rootMap.Add("ElevationSourceType", new[] { "ElevationSourceType" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
