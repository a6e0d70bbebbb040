// Written for the build: the implementation class that MAOPModelSeabedImplAccessor creates is missing. It is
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

    public class MAOPModelSeabedImpl : ModelItemSeabedImpl, IImplMAOPModel
    {
        internal MAOPModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal MAOPModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplMAOPModel);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double ConstructionDesignTypeFactor
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ConstructionDesignTypeFactor"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ConstructionDesignTypeFactor", value, false); }
        }

        public double LongitudinalJointFactor
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LongitudinalJointFactor"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LongitudinalJointFactor", value, false); }
        }

        public double MAOPValue
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MAOPValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MAOPValue", value, false); }
        }

        public double MinimumPipeYieldStrength
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinimumPipeYieldStrength"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinimumPipeYieldStrength", value, false); }
        }

        public bool CalculateRatio
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "CalculateRatio") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "CalculateRatio", value ? 1 : 0, false); }
        }

        bool IEquatable<IImplMAOPModel>.Equals(IImplMAOPModel other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("ConstructionDesignTypeFactor", new[] { "ConstructionDesignTypeFactor" });
                rootMap.Add("LongitudinalJointFactor", new[] { "LongitudinalJointFactor" });
                rootMap.Add("MAOPValue", new[] { "MAOPValue" });
                rootMap.Add("MinimumPipeYieldStrength", new[] { "MinimumPipeYieldStrength" });
                rootMap.Add("CalculateRatio", new[] { "CalculateRatio" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
