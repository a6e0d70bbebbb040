// Written for the build: the implementation class that UserProfileSeabedImplAccessor creates is missing. It is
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

    public class UserProfileSeabedImpl : ModelItemSeabedImpl, IImplUserProfile
    {
        internal UserProfileSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal UserProfileSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplUserProfile);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double SettingsValue
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SettingsValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SettingsValue", value, false); }
        }

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("SettingsValue", new[] { "SettingsValue" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
