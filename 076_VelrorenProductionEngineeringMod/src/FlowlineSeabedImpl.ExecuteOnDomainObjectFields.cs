/*
 * Copies a flowline's object references onto another version of the flowline while a visitor walks
 * the domain model. For each reference this instance holds, a cloning rule is looked up on the
 * target version by a ModelConstants key, and the rule decides the outcome. Create has the visitor
 * produce a counterpart in the destination data source and stores it. Link hands the source object
 * to the visitor's Resolve with a callback that writes the target field, and Leave clears the
 * target field. Survey collections are handled only under Create, where each member is visited in
 * Id order but nothing is assigned back.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class FlowlineSeabedImpl : EquipmentSeabedImpl, IImplFlowline
    {
        /// <summary>
        /// Returns the same object passed as implVersion once its reference fields have been
        /// updated, so callers get the target version back rather than a new instance. The source
        /// is always this instance and the target is implVersion. The visitor and
        /// destinationDataSource are passed through unchanged to every Execute and Resolve call.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // This is a direct cast, so implVersion must be a FlowlineSeabedImpl or null; any
            // other type throws before anything is copied.
            FlowlineSeabedImpl implVersionFlowline = (FlowlineSeabedImpl) implVersion;
            // Only a null target reaches this branch, and then no field is read or written.
            if (implVersionFlowline == null)
            {
                return null;
            }
            // Each block below runs only when this instance's field is non-null. A null source
            // field leaves the target's current value in place rather than clearing it.
            if (Section != null)
            {
                // The rule is asked of the target version, not of this instance, with
                // cloningContext passed as given. A rule value other than Create, Link or Leave
                // matches none of the three checks and leaves the target field untouched.
                ChasingTechnique sectionRule = implVersion.GetCloningRule(ModelConstants.Section, cloningContext);
                if (sectionRule == ChasingTechnique.Create)
                {
                    // Section is held through its interface, so this cast requires it to be a
                    // PipeSeabedImpl. The result of Execute is cast back to IImplPipe before it is
                    // stored.
                    PipeSeabedImpl section = (PipeSeabedImpl) Section;
                    implVersionFlowline.Section = (IImplPipe) visitor.Execute(section, destinationDataSource);
                }
                if (sectionRule == ChasingTechnique.Link)
                {
                    PipeSeabedImpl pipeSeabedImpl = (PipeSeabedImpl) Section;
                    // This line does not set the target field itself. The lambda captures
                    // implVersionFlowline and writes the field only when Resolve invokes the
                    // callback with the resolved object, which is first cast to PipeSeabedImpl.
                    visitor.Resolve(pipeSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.Section = (PipeSeabedImpl) obj);
                }
                if (sectionRule == ChasingTechnique.Leave)
                {
                    // Leave drops the reference on the target even if the target already held one,
                    // while the source keeps its own Section.
                    implVersionFlowline.Section = null;
                }
            }
            // This block uses the same three-way pattern as Section, keyed by
            // ModelConstants.OverrideCorrelation. Each rule is fetched separately, so one field
            // can be created while another is linked or cleared.
            if (OverrideCorrelation != null)
            {
                ChasingTechnique overrideCorrelationRule = implVersion.GetCloningRule(ModelConstants.OverrideCorrelation, cloningContext);
                if (overrideCorrelationRule == ChasingTechnique.Create)
                {
                    FlowCorrelationSeabedImpl overrideCorrelation = (FlowCorrelationSeabedImpl) OverrideCorrelation;
                    implVersionFlowline.OverrideCorrelation = (IImplFlowCorrelation) visitor.Execute(overrideCorrelation, destinationDataSource);
                }
                if (overrideCorrelationRule == ChasingTechnique.Link)
                {
                    FlowCorrelationSeabedImpl flowCorrelationSeabedImpl = (FlowCorrelationSeabedImpl) OverrideCorrelation;
                    visitor.Resolve(flowCorrelationSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.OverrideCorrelation = (FlowCorrelationSeabedImpl) obj);
                }
                if (overrideCorrelationRule == ChasingTechnique.Leave)
                {
                    implVersionFlowline.OverrideCorrelation = null;
                }
            }
            // Under Create, the target's value is replaced with whatever Execute returns. If
            // Execute yields null, the field becomes null, because casting null to the interface
            // succeeds.
            if (OverrideTransferOptions != null)
            {
                ChasingTechnique overrideTransferOptionsRule = implVersion.GetCloningRule(ModelConstants.OverrideTransferOptions, cloningContext);
                if (overrideTransferOptionsRule == ChasingTechnique.Create)
                {
                    HeatTransferOptionsSeabedImpl overrideTransferOptions = (HeatTransferOptionsSeabedImpl) OverrideTransferOptions;
                    implVersionFlowline.OverrideTransferOptions = (IImplHeatTransferOptions) visitor.Execute(overrideTransferOptions, destinationDataSource);
                }
                if (overrideTransferOptionsRule == ChasingTechnique.Link)
                {
                    HeatTransferOptionsSeabedImpl heatTransferOptionsSeabedImpl = (HeatTransferOptionsSeabedImpl) OverrideTransferOptions;
                    visitor.Resolve(heatTransferOptionsSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.OverrideTransferOptions = (HeatTransferOptionsSeabedImpl) obj);
                }
                if (overrideTransferOptionsRule == ChasingTechnique.Leave)
                {
                    implVersionFlowline.OverrideTransferOptions = null;
                }
            }
            // Each override model from here through OverrideMAOPModel uses its own rule key, so
            // changing the rule for one does not affect the others.
            if (OverrideTpaCorrosionModel != null)
            {
                ChasingTechnique overrideTpaCorrosionModelRule = implVersion.GetCloningRule(ModelConstants.OverrideTpaCorrosionModel, cloningContext);
                if (overrideTpaCorrosionModelRule == ChasingTechnique.Create)
                {
                    TpaCorrosionModelSeabedImpl overrideTpaCorrosionModel = (TpaCorrosionModelSeabedImpl) OverrideTpaCorrosionModel;
                    implVersionFlowline.OverrideTpaCorrosionModel = (IImplTpaCorrosionModel) visitor.Execute(overrideTpaCorrosionModel, destinationDataSource);
                }
                if (overrideTpaCorrosionModelRule == ChasingTechnique.Link)
                {
                    TpaCorrosionModelSeabedImpl tpaCorrosionModelSeabedImpl = (TpaCorrosionModelSeabedImpl) OverrideTpaCorrosionModel;
                    visitor.Resolve(tpaCorrosionModelSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.OverrideTpaCorrosionModel = (TpaCorrosionModelSeabedImpl) obj);
                }
                if (overrideTpaCorrosionModelRule == ChasingTechnique.Leave)
                {
                    implVersionFlowline.OverrideTpaCorrosionModel = null;
                }
            }
            if (OverrideDeWaardCorrosionModel != null)
            {
                ChasingTechnique overrideDeWaardCorrosionModelRule = implVersion.GetCloningRule(ModelConstants.OverrideDeWaardCorrosionModel, cloningContext);
                if (overrideDeWaardCorrosionModelRule == ChasingTechnique.Create)
                {
                    DeWaardCorrosionModelSeabedImpl overrideDeWaardCorrosionModel = (DeWaardCorrosionModelSeabedImpl) OverrideDeWaardCorrosionModel;
                    implVersionFlowline.OverrideDeWaardCorrosionModel = (IImplDeWaardCorrosionModel) visitor.Execute(overrideDeWaardCorrosionModel, destinationDataSource);
                }
                if (overrideDeWaardCorrosionModelRule == ChasingTechnique.Link)
                {
                    DeWaardCorrosionModelSeabedImpl deWaardCorrosionModelSeabedImpl = (DeWaardCorrosionModelSeabedImpl) OverrideDeWaardCorrosionModel;
                    visitor.Resolve(deWaardCorrosionModelSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.OverrideDeWaardCorrosionModel = (DeWaardCorrosionModelSeabedImpl) obj);
                }
                if (overrideDeWaardCorrosionModelRule == ChasingTechnique.Leave)
                {
                    implVersionFlowline.OverrideDeWaardCorrosionModel = null;
                }
            }
            if (OverrideMAOPModel != null)
            {
                ChasingTechnique overrideMAOPModelRule = implVersion.GetCloningRule(ModelConstants.OverrideMAOPModel, cloningContext);
                if (overrideMAOPModelRule == ChasingTechnique.Create)
                {
                    MAOPModelSeabedImpl overrideMAOPModel = (MAOPModelSeabedImpl) OverrideMAOPModel;
                    implVersionFlowline.OverrideMAOPModel = (IImplMAOPModel) visitor.Execute(overrideMAOPModel, destinationDataSource);
                }
                if (overrideMAOPModelRule == ChasingTechnique.Link)
                {
                    MAOPModelSeabedImpl mAOPModelSeabedImpl = (MAOPModelSeabedImpl) OverrideMAOPModel;
                    visitor.Resolve(mAOPModelSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.OverrideMAOPModel = (MAOPModelSeabedImpl) obj);
                }
                if (overrideMAOPModelRule == ChasingTechnique.Leave)
                {
                    implVersionFlowline.OverrideMAOPModel = null;
                }
            }
            // Collections are handled differently from single references: only Create acts, and
            // Link or Leave do nothing to the target's collection.
            if (DeviationSurveys != null)
            {
                ChasingTechnique deviationSurveysRule = implVersion.GetCloningRule(ModelConstants.DeviationSurveys, cloningContext);
                if (deviationSurveysRule == ChasingTechnique.Create)
                {
                    // Ordering by Id makes the visit order independent of the collection's stored
                    // order; for members with Ids 7, 3 and 5, the visitor sees 3, then 5, then 7.
                    // The ordering reads DeviationSurveys from this instance, not from the target.
                    foreach (IImplBasicDeviationSurvey deviationSurvey in 
                        from x in DeviationSurveys
                        orderby x.Id
                        select x)
                    {
                        // The result is discarded, and this method does not add the produced
                        // survey to the target's collection.
                        var _ = visitor.Execute((BasicDeviationSurveySeabedImpl) deviationSurvey, destinationDataSource);
                    }
                }
            }
            // An empty collection is still non-null, so the rule is fetched, but the loop then
            // does nothing.
            if (SimpleGeographicSurveys != null)
            {
                ChasingTechnique simpleGeographicSurveysRule = implVersion.GetCloningRule(ModelConstants.SimpleGeographicSurveys, cloningContext);
                if (simpleGeographicSurveysRule == ChasingTechnique.Create)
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
                ChasingTechnique detailedGeographicSurveysRule = implVersion.GetCloningRule(ModelConstants.DetailedGeographicSurveys, cloningContext);
                if (detailedGeographicSurveysRule == ChasingTechnique.Create)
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
            // Each GeoSurveys member must be a FlowlineGeothermalSurveySeabedImpl. Otherwise the
            // cast inside the loop throws partway through, after earlier members have already been
            // visited.
            if (GeoSurveys != null)
            {
                ChasingTechnique geoSurveysRule = implVersion.GetCloningRule(ModelConstants.GeoSurveys, cloningContext);
                if (geoSurveysRule == ChasingTechnique.Create)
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
            // WellString is processed after all the survey collections, so any surveys created
            // above have already gone through the visitor before the well string is created or
            // resolved.
            if (WellString != null)
            {
                ChasingTechnique wellStringRule = implVersion.GetCloningRule(ModelConstants.WellString, cloningContext);
                if (wellStringRule == ChasingTechnique.Create)
                {
                    WellStringSeabedImpl wellString = (WellStringSeabedImpl) WellString;
                    implVersionFlowline.WellString = (IImplWellString) visitor.Execute(wellString, destinationDataSource);
                }
                if (wellStringRule == ChasingTechnique.Link)
                {
                    WellStringSeabedImpl wellStringSeabedImpl = (WellStringSeabedImpl) WellString;
                    visitor.Resolve(wellStringSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.WellString = (WellStringSeabedImpl) obj);
                }
                if (wellStringRule == ChasingTechnique.Leave)
                {
                    implVersionFlowline.WellString = null;
                }
            }
            if (Location != null)
            {
                ChasingTechnique locationRule = implVersion.GetCloningRule(ModelConstants.Location, cloningContext);
                if (locationRule == ChasingTechnique.Create)
                {
                    EquipmentLocationSeabedImpl location = (EquipmentLocationSeabedImpl) Location;
                    implVersionFlowline.Location = (IImplEquipmentLocation) visitor.Execute(location, destinationDataSource);
                }
                if (locationRule == ChasingTechnique.Link)
                {
                    EquipmentLocationSeabedImpl equipmentLocationSeabedImpl = (EquipmentLocationSeabedImpl) Location;
                    visitor.Resolve(equipmentLocationSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.Location = (EquipmentLocationSeabedImpl) obj);
                }
                if (locationRule == ChasingTechnique.Leave)
                {
                    implVersionFlowline.Location = null;
                }
            }
            // Network is the last field handled. Under Create, the visitor is reached for the
            // network only after every other field of this flowline has been processed.
            if (Network != null)
            {
                ChasingTechnique networkRule = implVersion.GetCloningRule(ModelConstants.Network, cloningContext);
                if (networkRule == ChasingTechnique.Create)
                {
                    NetworkSeabedImpl network = (NetworkSeabedImpl) Network;
                    implVersionFlowline.Network = (IImplNetwork) visitor.Execute(network, destinationDataSource);
                }
                if (networkRule == ChasingTechnique.Link)
                {
                    NetworkSeabedImpl networkSeabedImpl = (NetworkSeabedImpl) Network;
                    visitor.Resolve(networkSeabedImpl, destinationDataSource, (IVersionableImpl obj) => implVersionFlowline.Network = (NetworkSeabedImpl) obj);
                }
                if (networkRule == ChasingTechnique.Leave)
                {
                    implVersionFlowline.Network = null;
                }
            }
            // The updated target is returned even when every source field was null, in which case
            // the target is unchanged.
            return implVersionFlowline;
        }
    }
}
