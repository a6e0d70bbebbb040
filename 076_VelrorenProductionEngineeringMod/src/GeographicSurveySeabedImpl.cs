// Written for the build: the implementation class that GeographicSurveySeabedImplAccessor creates is missing. It is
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

    public abstract class GeographicSurveySeabedImpl : DeviationSurveySeabedImpl, IImplGeographicSurvey
    {
        internal GeographicSurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal GeographicSurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplGeographicSurvey);

        public bool IsVertex
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsVertex") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsVertex", value ? 1 : 0, false); }
        }

        public double Latitude
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Latitude"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Latitude", value, false); }
        }

        public double Longitude
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Longitude"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Longitude", value, false); }
        }

        bool IEquatable<IImplGeographicSurvey>.Equals(IImplGeographicSurvey other) => Equals((object)other);
    }
}
