// Written for the build: the implementation class that CoatingHeatTransferSeabedImplAccessor creates is missing. It is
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

    public class CoatingHeatTransferSeabedImpl : ModelItemSeabedImpl, IImplCoatingHeatTransfer
    {
        internal CoatingHeatTransferSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal CoatingHeatTransferSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplCoatingHeatTransfer);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public string Description
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Description"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Description", value, false, 0); }
        }

        public IImplPipeHeatTransfer PipeHeatTransfer
        {
            get { return GetHalfAssocParent<IImplPipeHeatTransfer>(GetRootPart(EntityCreateOption.Never), "PipeHeatTransfer"); }
            set { SetAssocParent(GetRootPart(EntityCreateOption.IfMissing), value == null ? null : ((AbstractDOGObject)(object)value).GetRootPart(EntityCreateOption.Never), "PipeHeatTransfer"); }
        }

        public double ThermalConductivity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ThermalConductivity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ThermalConductivity", value, false); }
        }

        public double Thickness
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Thickness"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Thickness", value, false); }
        }

        bool IEquatable<IImplCoatingHeatTransfer>.Equals(IImplCoatingHeatTransfer other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("Description", new[] { "Description" });
                rootMap.Add("ThermalConductivity", new[] { "ThermalConductivity" });
                rootMap.Add("Thickness", new[] { "Thickness" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
