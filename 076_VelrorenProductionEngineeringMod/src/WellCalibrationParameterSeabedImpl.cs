// Written for the build: the implementation class that WellCalibrationParameterSeabedImplAccessor creates is missing. It is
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

    public class WellCalibrationParameterSeabedImpl : ModelItemSeabedImpl, IImplWellCalibrationParameter
    {
        internal WellCalibrationParameterSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal WellCalibrationParameterSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplWellCalibrationParameter);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public bool Calibrate
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "Calibrate") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "Calibrate", value ? 1 : 0, false); }
        }

        public string ParameterKey
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "ParameterKey"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "ParameterKey", value, false, 0); }
        }

        public IImplWellCalibrationOperation WellCalibrationOperation
        {
            get { return GetHalfAssocParent<IImplWellCalibrationOperation>(GetRootPart(EntityCreateOption.Never), "WellCalibrationOperation"); }
            set { SetAssocParent(GetRootPart(EntityCreateOption.IfMissing), value == null ? null : ((AbstractDOGObject)(object)value).GetRootPart(EntityCreateOption.Never), "WellCalibrationOperation"); }
        }

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("Calibrate", new[] { "Calibrate" });
                rootMap.Add("ParameterKey", new[] { "ParameterKey" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
