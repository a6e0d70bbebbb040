// Written for the build: the implementation class that DeviationSurveySeabedImplAccessor creates is missing. It is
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

    public abstract partial class DeviationSurveySeabedImpl : ModelItemSeabedImpl, IImplDeviationSurvey
    {
        internal DeviationSurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal DeviationSurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplDeviationSurvey);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double Elevation
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Elevation"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Elevation", value, false); }
        }

        public double HorizontalDistance
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "HorizontalDistance"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "HorizontalDistance", value, false); }
        }

        public string Index
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Index"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Index", value, false, 0); }
        }

        public double MeasuredDistance
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MeasuredDistance"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MeasuredDistance", value, false); }
        }

        bool IEquatable<IImplDeviationSurvey>.Equals(IImplDeviationSurvey other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("Elevation", new[] { "Elevation" });
                rootMap.Add("HorizontalDistance", new[] { "HorizontalDistance" });
                rootMap.Add("Index", new[] { "Index" });
                rootMap.Add("MeasuredDistance", new[] { "MeasuredDistance" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
