using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class FlowlineSeabedImpl : EquipmentSeabedImpl, IImplFlowline
    {
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            FlowlineSeabedImpl implVersionFlowline = (FlowlineSeabedImpl) implVersion;
            if (implVersionFlowline == null)
            {
                return null;
            }
            if (Section != null)
            {
                ChasingTechnique num1 = implVersion.GetCloningRule(ModelConstants.Section, cloningContext);
                if (num1 == ChasingTechnique.Create)
                {
                    PipeSeabedImpl section = (PipeSeabedImpl) Section;
                    implVersionFlowline.Section = (IImplPipe) visitor.Execute(section, destinationDataSource);
                }
                if (num1 == ChasingTechnique.Link)
                {
                    PipeSeabedImpl pipeSeabedImpl = (PipeSeabedImpl) Section;
                    visitor.Resolve(pipeSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.Section = (PipeSeabedImpl) obj);
                }
                if (num1 == ChasingTechnique.Leave)
                {
                    implVersionFlowline.Section = null;
                }
            }
            if (OverrideCorrelation != null)
            {
                ChasingTechnique num2 = implVersion.GetCloningRule(ModelConstants.OverrideCorrelation, cloningContext);
                if (num2 == ChasingTechnique.Create)
                {
                    FlowCorrelationSeabedImpl overrideCorrelation = (FlowCorrelationSeabedImpl) OverrideCorrelation;
                    implVersionFlowline.OverrideCorrelation = (IImplFlowCorrelation) visitor.Execute(overrideCorrelation, destinationDataSource);
                }
                if (num2 == ChasingTechnique.Link)
                {
                    FlowCorrelationSeabedImpl flowCorrelationSeabedImpl = (FlowCorrelationSeabedImpl) OverrideCorrelation;
                    visitor.Resolve(flowCorrelationSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.OverrideCorrelation = (FlowCorrelationSeabedImpl) obj);
                }
                if (num2 == ChasingTechnique.Leave)
                {
                    implVersionFlowline.OverrideCorrelation = null;
                }
            }
            if (OverrideTransferOptions != null)
            {
                ChasingTechnique num3 = implVersion.GetCloningRule(ModelConstants.OverrideTransferOptions, cloningContext);
                if (num3 == ChasingTechnique.Create)
                {
                    HeatTransferOptionsSeabedImpl overrideTransferOptions = (HeatTransferOptionsSeabedImpl) OverrideTransferOptions;
                    implVersionFlowline.OverrideTransferOptions = (IImplHeatTransferOptions) visitor.Execute(overrideTransferOptions, destinationDataSource);
                }
                if (num3 == ChasingTechnique.Link)
                {
                    HeatTransferOptionsSeabedImpl heatTransferOptionsSeabedImpl = (HeatTransferOptionsSeabedImpl) OverrideTransferOptions;
                    visitor.Resolve(heatTransferOptionsSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.OverrideTransferOptions = (HeatTransferOptionsSeabedImpl) obj);
                }
                if (num3 == ChasingTechnique.Leave)
                {
                    implVersionFlowline.OverrideTransferOptions = null;
                }
            }
            if (OverrideTpaCorrosionModel != null)
            {
                ChasingTechnique num4 = implVersion.GetCloningRule(ModelConstants.OverrideTpaCorrosionModel, cloningContext);
                if (num4 == ChasingTechnique.Create)
                {
                    TpaCorrosionModelSeabedImpl overrideTpaCorrosionModel = (TpaCorrosionModelSeabedImpl) OverrideTpaCorrosionModel;
                    implVersionFlowline.OverrideTpaCorrosionModel = (IImplTpaCorrosionModel) visitor.Execute(overrideTpaCorrosionModel, destinationDataSource);
                }
                if (num4 == ChasingTechnique.Link)
                {
                    TpaCorrosionModelSeabedImpl tpaCorrosionModelSeabedImpl = (TpaCorrosionModelSeabedImpl) OverrideTpaCorrosionModel;
                    visitor.Resolve(tpaCorrosionModelSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.OverrideTpaCorrosionModel = (TpaCorrosionModelSeabedImpl) obj);
                }
                if (num4 == ChasingTechnique.Leave)
                {
                    implVersionFlowline.OverrideTpaCorrosionModel = null;
                }
            }
            if (OverrideDeWaardCorrosionModel != null)
            {
                ChasingTechnique num5 = implVersion.GetCloningRule(ModelConstants.OverrideDeWaardCorrosionModel, cloningContext);
                if (num5 == ChasingTechnique.Create)
                {
                    DeWaardCorrosionModelSeabedImpl overrideDeWaardCorrosionModel = (DeWaardCorrosionModelSeabedImpl) OverrideDeWaardCorrosionModel;
                    implVersionFlowline.OverrideDeWaardCorrosionModel = (IImplDeWaardCorrosionModel) visitor.Execute(overrideDeWaardCorrosionModel, destinationDataSource);
                }
                if (num5 == ChasingTechnique.Link)
                {
                    DeWaardCorrosionModelSeabedImpl deWaardCorrosionModelSeabedImpl = (DeWaardCorrosionModelSeabedImpl) OverrideDeWaardCorrosionModel;
                    visitor.Resolve(deWaardCorrosionModelSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.OverrideDeWaardCorrosionModel = (DeWaardCorrosionModelSeabedImpl) obj);
                }
                if (num5 == ChasingTechnique.Leave)
                {
                    implVersionFlowline.OverrideDeWaardCorrosionModel = null;
                }
            }
            if (OverrideMAOPModel != null)
            {
                ChasingTechnique num6 = implVersion.GetCloningRule(ModelConstants.OverrideMAOPModel, cloningContext);
                if (num6 == ChasingTechnique.Create)
                {
                    MAOPModelSeabedImpl overrideMAOPModel = (MAOPModelSeabedImpl) OverrideMAOPModel;
                    implVersionFlowline.OverrideMAOPModel = (IImplMAOPModel) visitor.Execute(overrideMAOPModel, destinationDataSource);
                }
                if (num6 == ChasingTechnique.Link)
                {
                    MAOPModelSeabedImpl mAOPModelSeabedImpl = (MAOPModelSeabedImpl) OverrideMAOPModel;
                    visitor.Resolve(mAOPModelSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.OverrideMAOPModel = (MAOPModelSeabedImpl) obj);
                }
                if (num6 == ChasingTechnique.Leave)
                {
                    implVersionFlowline.OverrideMAOPModel = null;
                }
            }
            if (DeviationSurveys != null)
            {
                ChasingTechnique num7 = implVersion.GetCloningRule(ModelConstants.DeviationSurveys, cloningContext);
                if (num7 == ChasingTechnique.Create)
                {
                    foreach (IImplBasicDeviationSurvey deviationSurvey in 
                        from x in DeviationSurveys
                        orderby x.Id
                        select x)
                    {
                        var _ = visitor.Execute((BasicDeviationSurveySeabedImpl) deviationSurvey, destinationDataSource);
                    }
                }
            }
            if (SimpleGeographicSurveys != null)
            {
                ChasingTechnique num8 = implVersion.GetCloningRule(ModelConstants.SimpleGeographicSurveys, cloningContext);
                if (num8 == ChasingTechnique.Create)
                {
                    foreach (IImplSimpleGeographicSurvey simpleGeographicSurvey in 
                        from x in SimpleGeographicSurveys
                        orderby x.Id
                        select x)
                    {
                        var _ = visitor.Execute((SimpleGeographicSurveySeabedImpl) simpleGeographicSurvey, destinationDataSource);
                    }
                }
            }
            if (DetailedGeographicSurveys != null)
            {
                ChasingTechnique num9 = implVersion.GetCloningRule(ModelConstants.DetailedGeographicSurveys, cloningContext);
                if (num9 == ChasingTechnique.Create)
                {
                    foreach (IImplDetailedGeographicSurvey detailedGeographicSurvey in 
                        from x in DetailedGeographicSurveys
                        orderby x.Id
                        select x)
                    {
                        var _ = visitor.Execute((DetailedGeographicSurveySeabedImpl) detailedGeographicSurvey, destinationDataSource);
                    }
                }
            }
            if (GeoSurveys != null)
            {
                ChasingTechnique num10 = implVersion.GetCloningRule(ModelConstants.GeoSurveys, cloningContext);
                if (num10 == ChasingTechnique.Create)
                {
                    foreach (IImplFlowlineGeothermalSurvey geoSurveys in 
                        from x in GeoSurveys
                        orderby x.Id
                        select x)
                    {
                        var _ = visitor.Execute((FlowlineGeothermalSurveySeabedImpl) geoSurveys, destinationDataSource);
                    }
                }
            }
            if (WellString != null)
            {
                ChasingTechnique num11 = implVersion.GetCloningRule(ModelConstants.WellString, cloningContext);
                if (num11 == ChasingTechnique.Create)
                {
                    WellStringSeabedImpl wellString = (WellStringSeabedImpl) WellString;
                    implVersionFlowline.WellString = (IImplWellString) visitor.Execute(wellString, destinationDataSource);
                }
                if (num11 == ChasingTechnique.Link)
                {
                    WellStringSeabedImpl wellStringSeabedImpl = (WellStringSeabedImpl) WellString;
                    visitor.Resolve(wellStringSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.WellString = (WellStringSeabedImpl) obj);
                }
                if (num11 == ChasingTechnique.Leave)
                {
                    implVersionFlowline.WellString = null;
                }
            }
            if (Location != null)
            {
                ChasingTechnique num12 = implVersion.GetCloningRule(ModelConstants.Location, cloningContext);
                if (num12 == ChasingTechnique.Create)
                {
                    EquipmentLocationSeabedImpl location = (EquipmentLocationSeabedImpl) Location;
                    implVersionFlowline.Location = (IImplEquipmentLocation) visitor.Execute(location, destinationDataSource);
                }
                if (num12 == ChasingTechnique.Link)
                {
                    EquipmentLocationSeabedImpl equipmentLocationSeabedImpl = (EquipmentLocationSeabedImpl) Location;
                    visitor.Resolve(equipmentLocationSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.Location = (EquipmentLocationSeabedImpl) obj);
                }
                if (num12 == ChasingTechnique.Leave)
                {
                    implVersionFlowline.Location = null;
                }
            }
            if (Network != null)
            {
                ChasingTechnique num13 = implVersion.GetCloningRule(ModelConstants.Network, cloningContext);
                if (num13 == ChasingTechnique.Create)
                {
                    NetworkSeabedImpl network = (NetworkSeabedImpl) Network;
                    implVersionFlowline.Network = (IImplNetwork) visitor.Execute(network, destinationDataSource);
                }
                if (num13 == ChasingTechnique.Link)
                {
                    NetworkSeabedImpl networkSeabedImpl = (NetworkSeabedImpl) Network;
                    visitor.Resolve(networkSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.Network = (NetworkSeabedImpl) obj);
                }
                if (num13 == ChasingTechnique.Leave)
                {
                    implVersionFlowline.Network = null;
                }
            }
            return implVersionFlowline;
        }
    }
}
