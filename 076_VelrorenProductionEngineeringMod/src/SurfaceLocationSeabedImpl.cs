// Written for the build: the implementation class that SurfaceLocationSeabedImplAccessor creates is missing. It is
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

    public class SurfaceLocationSeabedImpl : EquipmentLocationSeabedImpl, IImplSurfaceLocation
    {
        internal SurfaceLocationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal SurfaceLocationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplSurfaceLocation);

        public double Height
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Height"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Height", value, false); }
        }

        public double PhysicalLatitude
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PhysicalLatitude"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PhysicalLatitude", value, false); }
        }

        public double PhysicalLongitude
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PhysicalLongitude"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PhysicalLongitude", value, false); }
        }

        public double SchematicLatitude
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SchematicLatitude"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SchematicLatitude", value, false); }
        }

        public double SchematicLongitude
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SchematicLongitude"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SchematicLongitude", value, false); }
        }


        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("Height", new[] { "Height" });
                rootMap.Add("PhysicalLatitude", new[] { "PhysicalLatitude" });
                rootMap.Add("PhysicalLongitude", new[] { "PhysicalLongitude" });
                rootMap.Add("SchematicLatitude", new[] { "SchematicLatitude" });
                rootMap.Add("SchematicLongitude", new[] { "SchematicLongitude" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
