// Written for the build: the implementation class that TpaCorrosionModelSeabedImplAccessor creates is missing. It is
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

    public class TpaCorrosionModelSeabedImpl : ModelItemSeabedImpl, IImplTpaCorrosionModel
    {
        internal TpaCorrosionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal TpaCorrosionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplTpaCorrosionModel);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public int CorrosionAssessmentYear
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "CorrosionAssessmentYear"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "CorrosionAssessmentYear", value, false); }
        }

        public bool OxygenOrBacteria
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "OxygenOrBacteria") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "OxygenOrBacteria", value ? 1 : 0, false); }
        }

        public int PipeDeploymentYear
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "PipeDeploymentYear"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "PipeDeploymentYear", value, false); }
        }

        public bool PowderOrDebris
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "PowderOrDebris") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "PowderOrDebris", value ? 1 : 0, false); }
        }

        public bool PreExistingDamage
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "PreExistingDamage") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "PreExistingDamage", value ? 1 : 0, false); }
        }

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("CorrosionAssessmentYear", new[] { "CorrosionAssessmentYear" });
                rootMap.Add("OxygenOrBacteria", new[] { "OxygenOrBacteria" });
                rootMap.Add("PipeDeploymentYear", new[] { "PipeDeploymentYear" });
                rootMap.Add("PowderOrDebris", new[] { "PowderOrDebris" });
                rootMap.Add("PreExistingDamage", new[] { "PreExistingDamage" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
