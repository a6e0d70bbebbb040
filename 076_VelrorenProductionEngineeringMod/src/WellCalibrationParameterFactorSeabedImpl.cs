// Written for the build: the implementation class that WellCalibrationParameterFactorSeabedImplAccessor creates is missing. It is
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

    public class WellCalibrationParameterFactorSeabedImpl : ModelItemSeabedImpl, IImplWellCalibrationParameterFactor
    {
        internal WellCalibrationParameterFactorSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal WellCalibrationParameterFactorSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplWellCalibrationParameterFactor);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double InitialValue
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "InitialValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "InitialValue", value, false); }
        }

        public double MaxValue
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaxValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaxValue", value, false); }
        }

        public double MinValue
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinValue", value, false); }
        }

        public string ParameterKey
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "ParameterKey"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "ParameterKey", value, false, 0); }
        }

        public IImplWellCalibrationTestData WellCalibrationTestData
        {
            get { return GetHalfAssocParent<IImplWellCalibrationTestData>(GetRootPart(EntityCreateOption.Never), "WellCalibrationTestData"); }
            set { SetAssocParent(GetRootPart(EntityCreateOption.IfMissing), value == null ? null : ((AbstractDOGObject)(object)value).GetRootPart(EntityCreateOption.Never), "WellCalibrationTestData"); }
        }

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("InitialValue", new[] { "InitialValue" });
                rootMap.Add("MaxValue", new[] { "MaxValue" });
                rootMap.Add("MinValue", new[] { "MinValue" });
                rootMap.Add("ParameterKey", new[] { "ParameterKey" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
