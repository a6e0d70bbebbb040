using JetBrains.Annotations;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain 
{
	public partial class FlowlineSeabedImpl : EquipmentSeabedImpl, IImplFlowline
	{
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			FlowlineSeabedImpl result = null;
			var facade = (FlowlineAccessor)Accessor.Host.Admin.GetFacadeAccessor(this);
			var newFlowline = facade.Create(destinationDataSource, new object[0], true);
			result = (FlowlineSeabedImpl)Accessor.Host.Admin.ToImpl<IImplFlowline>(newFlowline);
			if(GetRootPart(EntityCreateOption.None) != null)
			{
				IDictionaryObjectEx newRoot = result.GetRootPart();
				newRoot.Set(m_versionInfoAttribute, versionInfo);
				newRoot.Set(m_projectAttribute, GetRootPart(EntityCreateOption.None).Get(m_projectAttribute));
				newRoot.Set(m_pipeIdAttribute, GetRootPart(EntityCreateOption.None).Get(m_pipeIdAttribute));
				newRoot.Set(m_lineIdAttribute, GetRootPart(EntityCreateOption.None).Get(m_lineIdAttribute));
				newRoot.Set(m_sourceAttribute, GetRootPart(EntityCreateOption.None).Get(m_sourceAttribute));
				newRoot.Set(m_commentAttribute, GetRootPart(EntityCreateOption.None).Get(m_commentAttribute));
				newRoot.Set(m_temperatureGenerationRequiredAttribute, GetRootPart(EntityCreateOption.None).Get(m_temperatureGenerationRequiredAttribute));
				newRoot.Set(m_riserTopTemperatureAttribute, GetRootPart(EntityCreateOption.None).Get(m_riserTopTemperatureAttribute));
				newRoot.Set(m_riserTopAheadTemperatureAttribute, GetRootPart(EntityCreateOption.None).Get(m_riserTopAheadTemperatureAttribute));
				newRoot.Set(m_isRiserAttribute, GetRootPart(EntityCreateOption.None).Get(m_isRiserAttribute));
				newRoot.Set(m_shorelineDefinedAttribute, GetRootPart(EntityCreateOption.None).Get(m_shorelineDefinedAttribute));
				newRoot.Set(m_shorelineBasedOnWaterDepthAttribute, GetRootPart(EntityCreateOption.None).Get(m_shorelineBasedOnWaterDepthAttribute));
				newRoot.Set(m_shorelineWellTvdAttribute, GetRootPart(EntityCreateOption.None).Get(m_shorelineWellTvdAttribute));
				newRoot.Set(m_layflightOffshoreAttribute, GetRootPart(EntityCreateOption.None).Get(m_layflightOffshoreAttribute));
				newRoot.Set(m_layflightDrag1Attribute, GetRootPart(EntityCreateOption.None).Get(m_layflightDrag1Attribute));
				newRoot.Set(m_layflightDrag2Attribute, GetRootPart(EntityCreateOption.None).Get(m_layflightDrag2Attribute));
				newRoot.Set(m_pathDefinedAttribute, GetRootPart(EntityCreateOption.None).Get(m_pathDefinedAttribute));
				newRoot.Set(m_pathAddedAttribute, GetRootPart(EntityCreateOption.None).Get(m_pathAddedAttribute));
				newRoot.Set(m_surveyDefinedAttribute, GetRootPart(EntityCreateOption.None).Get(m_surveyDefinedAttribute));
				newRoot.Set(m_surveyAddedAttribute, GetRootPart(EntityCreateOption.None).Get(m_surveyAddedAttribute));
				newRoot.Set(m_discretizationDefinedAttribute, GetRootPart(EntityCreateOption.None).Get(m_discretizationDefinedAttribute));
				newRoot.Set(m_discretizationAddedAttribute, GetRootPart(EntityCreateOption.None).Get(m_discretizationAddedAttribute));
				newRoot.Set(m_soilDefinedAttribute, GetRootPart(EntityCreateOption.None).Get(m_soilDefinedAttribute));
				newRoot.Set(m_soilAddedAttribute, GetRootPart(EntityCreateOption.None).Get(m_soilAddedAttribute));
				newRoot.Set(m_superInsulateDefinedAttribute, GetRootPart(EntityCreateOption.None).Get(m_superInsulateDefinedAttribute));
				newRoot.Set(m_superInsulateAddedAttribute, GetRootPart(EntityCreateOption.None).Get(m_superInsulateAddedAttribute));
				newRoot.Set(m_diameterDefinedAttribute, GetRootPart(EntityCreateOption.None).Get(m_diameterDefinedAttribute));
				newRoot.Set(m_diameterAddedAttribute, GetRootPart(EntityCreateOption.None).Get(m_diameterAddedAttribute));
				newRoot.Set(m_insulationDefinedAttribute, GetRootPart(EntityCreateOption.None).Get(m_insulationDefinedAttribute));
				newRoot.Set(m_insulationAddedAttribute, GetRootPart(EntityCreateOption.None).Get(m_insulationAddedAttribute));
				newRoot.Set(m_deleteCasingAttribute, GetRootPart(EntityCreateOption.None).Get(m_deleteCasingAttribute));
				newRoot.Set(m_deletedDetailedGeographicSurveysAttribute, GetRootPart(EntityCreateOption.None).Get(m_deletedDetailedGeographicSurveysAttribute));
				newRoot.Set(m_deletedDeviationSurveysAttribute, GetRootPart(EntityCreateOption.None).Get(m_deletedDeviationSurveysAttribute));
				newRoot.Set(m_deletedFlowlineGeothermalSurveysAttribute, GetRootPart(EntityCreateOption.None).Get(m_deletedFlowlineGeothermalSurveysAttribute));
				newRoot.Set(m_deletedSimpleGeographicSurveysAttribute, GetRootPart(EntityCreateOption.None).Get(m_deletedSimpleGeographicSurveysAttribute));
			}
			return result;
		}
		
		public virtual void UpdateDetailedGeographicSurveysCache(IEnumerable<IImplDetailedGeographicSurvey> collection)
		{
			UpdateCollectionCache(cachedDetailedGeographicSurveys, collection, UncacheDetailedGeographicSurveysOnDeletedDispatched);
		}

		public virtual void UpdateDeviationSurveysCache(IEnumerable<IImplBasicDeviationSurvey> collection)
		{
			UpdateCollectionCache(cachedDeviationSurveys, collection, UncacheBasicDeviationSurveysOnDeletedDispatched);
		}

		public virtual void UpdateGeoSurveysCache(IEnumerable<IImplFlowlineGeothermalSurvey> collection)
		{
			UpdateCollectionCache(cachedGeoSurveys, collection, UncacheFlowlineGeothermalSurveysOnDeletedDispatched);
		}

		public virtual void UpdateSimpleGeographicSurveysCache(IEnumerable<IImplSimpleGeographicSurvey> collection)
		{
			UpdateCollectionCache(cachedSurveyPoints, collection, UncacheSimpleGeographicSurveysOnDeletedDispatched);
		}

	} 
} 
