// Written for the build: the implementation class that AnnotationLocationSeabedImplAccessor creates is missing. It is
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

    public class AnnotationLocationSeabedImpl : ModelItemSeabedImpl, IImplAnnotationLocation
    {
        internal AnnotationLocationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal AnnotationLocationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplAnnotationLocation);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public bool Collapsed
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "Collapsed") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "Collapsed", value ? 1 : 0, false); }
        }

        public double XOffset
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "XOffset"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "XOffset", value, false); }
        }

        public double YOffset
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "YOffset"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "YOffset", value, false); }
        }

        bool IEquatable<IImplAnnotationLocation>.Equals(IImplAnnotationLocation other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("Collapsed", new[] { "Collapsed" });
                rootMap.Add("XOffset", new[] { "XOffset" });
                rootMap.Add("YOffset", new[] { "YOffset" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
