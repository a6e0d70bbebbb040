/*
 * Builds the API's entry-point document and the schema metadata that describes it. The MetaData
 * property assembles a root DomainObjectMetadata once and caches it in a static field. That
 * metadata holds a link property for each listed resource plus two string properties for the
 * WebApi and database versions. GetRootResource uses the metadata Name values as keys: it asks the
 * controller helpers for a context term per key, then returns a dictionary with @context, @id and
 * @type followed by an entry per resource and the two version strings. The metadata and the
 * response list their resources separately, so a new resource has to be added to both.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain;


namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Root
    /// </summary>
    public class RootResource : ResourceBase
    {
        /// <summary>
        /// Cache for the root metadata; it stays null until the first read of MetaData, which fills
        /// it and returns the same instance on every later read.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// Used both as the property name in the metadata and as the key of the version entry in
        /// the response, so the schema and the payload stay in step.
        /// </summary>
        private const string WebApiAppVersion = "WebApiAppVersion";

        /// <summary>
        /// Same dual role as WebApiAppVersion, for the database version string that GetRootResource
        /// reads from the current workspace.
        /// </summary>
        private const string DataBaseVersion = "DataBaseVersion";

        private const string ApiEntryPointShortName = "ApiEntryPoint";

        /// <summary>
        /// Shared name of the root class; it names the metadata and its single operation, builds
        /// the operation's URI and is the ParentName of every property added here.
        /// </summary>
        private const string ClassName = "Root";

        /// <summary>
        /// Returns get properties for Root
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                // Cached path: once the metadata has been built, later reads skip the whole
                // construction, including the reads of other resources' MetaData.
                if (_metaData != null) return _metaData;

                // A single operation for retrieving the root. Its type is the enum's default, the
                // member whose value is zero, because no operation type is named.
                var operations = new[]
                {
                    new SupportedOperationMetadata(
                        ClassName,
                        "Get the root",
                        default(SupportedOperationMetadata.OperationType),
                        DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName))
                };

                // The field must be assigned before any AddPropertyToMetaData call, since that
                // helper writes into _metaData. The next line also reads MetaData again; that read
                // only returns at once because the field is already non-null. Moving this
                // assignment below the calls would make that read rebuild the metadata over and
                // over, without end.
                _metaData = new DomainObjectMetadata(ClassName, typeof(RootResource).FullName, operations) { Description = "Root description" };
                // Adds a link from the root to itself, using the instance just assigned on the
                // line above.
                AddPropertyToMetaData(MetaData, DomainObjectPropertyType.Link);
                // Each following call reads another resource's MetaData, which may build that
                // resource's metadata on first use, and adds a link property pointing to it.
                // Properties are added in the order of these lines.
                AddPropertyToMetaData(SimulateResponseResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(ShutdownResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(SearchResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(WellCalibrationResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(KeywordsResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(NodeResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(SaveResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(AccessSimulationResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(SimulationResultsResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(UnitCollectionResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(VariablesResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(TemplateResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(WellImportResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(WellExportResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(BoundaryPairFactoryResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(SensitivityVariablesResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(OperationFactoryResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(ModelSettingsResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(ElevationResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(GFAResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(CalculatedVariablesResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(ValidateResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(ExportedWellInfoResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(MultiWellExportResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(MultiWellImportResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(IprPointsResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(IprPointSingleResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(EspCatalogPumpsResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(EspPumpResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(EspCurvePointResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(NodeConverterResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(ProductionDataUpdateResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(NetworkBranchNamesResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(NetworkBranchNameResource.MetaData, DomainObjectPropertyType.Link);
                AddPropertyToMetaData(WellCalibrationResultsResource.MetaData, DomainObjectPropertyType.Link);


                // Besides the links, the root declares two plain string properties that match the
                // version values GetRootResource puts in its response.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = WebApiAppVersion,
                    Type = DomainObjectPropertyType.STRING,
                    Description = "The WebApi version.",
                    ParentName = ClassName
                });

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = DataBaseVersion,
                    Type = DomainObjectPropertyType.STRING,
                    Description = "The DataBase version.",
                    ParentName = ClassName
                });

                // Returns the fully populated instance. The same object is now also in the cache,
                // so every caller shares one metadata graph.
                return _metaData;
            }
        }

        /// <summary>
        /// Adds properties to MetaData
        /// </summary>
        private static void AddPropertyToMetaData(DomainObjectMetadata domainObjectMetadata, DomainObjectPropertyType linkType)
        {
            // Turns another resource's metadata into a property of the root. The property's Name
            // and Target are both that resource's Name, so the link key and its destination match.
            // The description is copied across, and ParentName marks the property as belonging to
            // Root.
            var propertyMetaData = new DomainObjectMetadataProperty
            {
                Name = domainObjectMetadata.Name,
                Type = linkType,
                Target = domainObjectMetadata.Name,
                Description = domainObjectMetadata.Description,
                ParentName = ClassName
            };
            // Adds the property to the cached root metadata and passes along the linked resource's
            // AppVersion. The cache must therefore be set before this runs.
            _metaData.AddProperty(propertyMetaData, domainObjectMetadata.AppVersion);
        }

        /// <summary>
        /// Gets the root.
        /// </summary>
        public static object GetRootResource(IContextController contextController, IControllerExtensions controllerExtensions, System.Web.Http.Routing.UrlHelper Url)
        {
            // Starts from the controller's top-level context for this request's URL helper, then
            // adds one term per key that the returned dictionary will use.
            var context = contextController.TopLevelContext(new UrlHelperImpl(Url));
            // Maps the short name used as @type to its fixed term, so the type in the response
            // resolves through this context.
            context.Add(ApiEntryPointShortName, "stingray:ApiEntryPoint");
            // For each resource, the context entry is keyed by the metadata Name and its value
            // comes from PrimaryResourceBoilerplate for that resource's ClassStingrayMetaName. The
            // keys here mirror the resource entries in the dictionary built below.
            context.Add(MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(MetaData.ClassStingrayMetaName));
            context.Add(SimulateResponseResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(SimulateResponseResource.MetaData.ClassStingrayMetaName));
            context.Add(ShutdownResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(ShutdownResource.MetaData.ClassStingrayMetaName));
            context.Add(SearchResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(SearchResource.MetaData.ClassStingrayMetaName));
            context.Add(WellCalibrationResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(WellCalibrationResource.MetaData.ClassStingrayMetaName));
            context.Add(KeywordsResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(KeywordsResource.MetaData.ClassStingrayMetaName));
            context.Add(NodeResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(NodeResource.MetaData.ClassStingrayMetaName));
            context.Add(SaveResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(SaveResource.MetaData.ClassStingrayMetaName));
            context.Add(AccessSimulationResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(AccessSimulationResource.MetaData.ClassStingrayMetaName));
            context.Add(SimulationResultsResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(SimulationResultsResource.MetaData.ClassStingrayMetaName));
            context.Add(UnitCollectionResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(UnitCollectionResource.MetaData.ClassStingrayMetaName));
            context.Add(VariablesResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(VariablesResource.MetaData.ClassStingrayMetaName));
            context.Add(TemplateResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(TemplateResource.MetaData.ClassStingrayMetaName));
            context.Add(WellImportResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(WellImportResource.MetaData.ClassStingrayMetaName));
            context.Add(WellExportResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(WellExportResource.MetaData.ClassStingrayMetaName));
            context.Add(BoundaryPairFactoryResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(BoundaryPairFactoryResource.MetaData.ClassStingrayMetaName));
            context.Add(NetworkBranchNamesResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(NetworkBranchNamesResource.MetaData.ClassStingrayMetaName));
            context.Add(NetworkBranchNameResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(NetworkBranchNameResource.MetaData.ClassStingrayMetaName));
            context.Add(SensitivityVariablesResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(SensitivityVariablesResource.MetaData.ClassStingrayMetaName));
            context.Add(OperationFactoryResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(OperationFactoryResource.MetaData.ClassStingrayMetaName));
            context.Add(ModelSettingsResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(ModelSettingsResource.MetaData.ClassStingrayMetaName));
            context.Add(ElevationResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(ElevationResource.MetaData.ClassStingrayMetaName));
            context.Add(GFAResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(GFAResource.MetaData.ClassStingrayMetaName));
            context.Add(NodeConverterResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(NodeConverterResource.MetaData.ClassStingrayMetaName));
            context.Add(CalculatedVariablesResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(CalculatedVariablesResource.MetaData.ClassStingrayMetaName));
            context.Add(LoadFromCatalogResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(LoadFromCatalogResource.MetaData.ClassStingrayMetaName));
            context.Add(ResetBoundaryConditionsResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(ResetBoundaryConditionsResource.MetaData.ClassStingrayMetaName));
            context.Add(OptimizerRequestMessageResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(OptimizerRequestMessageResource.MetaData.ClassStingrayMetaName));
            context.Add(DualStringResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(DualStringResource.MetaData.ClassStingrayMetaName));
            context.Add(OperationApplyResultsResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(OperationApplyResultsResource.MetaData.ClassStingrayMetaName));
            context.Add(ValidateResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(ValidateResource.MetaData.ClassStingrayMetaName));
            context.Add(MultiWellImportResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(MultiWellImportResource.MetaData.ClassStingrayMetaName));
            context.Add(MultiWellExportResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(MultiWellExportResource.MetaData.ClassStingrayMetaName));
            context.Add(ExportedWellInfoResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(ExportedWellInfoResource.MetaData.ClassStingrayMetaName));
            context.Add(ProductionDataUpdateResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(ProductionDataUpdateResource.MetaData.ClassStingrayMetaName));
            context.Add(IprPointsResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(IprPointsResource.MetaData.ClassStingrayMetaName));
            context.Add(IprPointSingleResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(IprPointSingleResource.MetaData.ClassStingrayMetaName));
            context.Add(EspCatalogPumpsResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(EspCatalogPumpsResource.MetaData.ClassStingrayMetaName));
            context.Add(EspPumpResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(EspPumpResource.MetaData.ClassStingrayMetaName));
            context.Add(EspCurvePointResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(EspCurvePointResource.MetaData.ClassStingrayMetaName));
            context.Add(WellCalibrationResultsResource.MetaData.Name, controllerExtensions.PrimaryResourceBoilerplate(WellCalibrationResultsResource.MetaData.ClassStingrayMetaName));
            // The two version keys are mapped to fixed terms rather than through
            // PrimaryResourceBoilerplate, because they are plain string values and not resource
            // links.
            context.Add(WebApiAppVersion, "stingray:WebApiAppVersion");
            context.Add(DataBaseVersion, "stingray:DataBaseVersion");

            // The database version stays an empty string when there is no current workspace. Only
            // a non-null workspace is asked for its version, so a missing workspace yields "" in
            // the response rather than an exception here.
            ProductionWorkspace currentWorkspace = ProductionWorkspace.CurrentWorkspace;
            string databaseVersion = string.Empty;
            if (currentWorkspace != null)
            {
                databaseVersion = currentWorkspace.GetDatabaseVersion();
            }

            var value = new Dictionary<string, object>
            {
                { "@context", context },
                { "@id", LinkCreator.LinkToRootResource(Url)},
                { "@type", ApiEntryPointShortName},
                { MetaData.Name, LinkCreator.ToRelativeLink(Url, MetaData.Name) },
                { SimulateResponseResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, SimulateResponseResource.MetaData.Name) },
                { ShutdownResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, ShutdownResource.MetaData.Name) },
                { SearchResource.MetaData.Name, SearchResource.MetaData.Name },
                { WellCalibrationResource.MetaData.Name, WellCalibrationResource.MetaData.Name },
                { KeywordsResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, KeywordsResource.MetaData.Name) },
                { NodeResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, NodeResource.MetaData.Name) },
                { SaveResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, SaveResource.MetaData.Name) },
                { AccessSimulationResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, AccessSimulationResource.MetaData.Name) },
                { SimulationResultsResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, SimulationResultsResource.MetaData.Name) },
                { UnitCollectionResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, UnitCollectionResource.MetaData.Name) },
                { VariablesResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, VariablesResource.MetaData.Name) },
                { TemplateResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, TemplateResource.MetaData.Name) },
                { WellImportResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, WellImportResource.MetaData.Name)},
                { WellExportResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, WellExportResource.MetaData.Name)},
                { BoundaryPairFactoryResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, BoundaryPairFactoryResource.MetaData.Name) },
                { NetworkBranchNamesResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, NetworkBranchNamesResource.MetaData.Name) },
                { NetworkBranchNameResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, NetworkBranchNameResource.MetaData.Name) },
                { SensitivityVariablesResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, SensitivityVariablesResource.MetaData.Name) },
                { OperationFactoryResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, OperationFactoryResource.MetaData.Name) },
                { ModelSettingsResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, ModelSettingsResource.MetaData.Name) },
                { ElevationResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, ElevationResource.MetaData.Name) },
                { GFAResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, GFAResource.MetaData.Name) },
                { NodeConverterResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, NodeConverterResource.MetaData.Name) },
                { CalculatedVariablesResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, CalculatedVariablesResource.MetaData.Name) },
                { ResetBoundaryConditionsResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, ResetBoundaryConditionsResource.MetaData.Name) },
                { LoadFromCatalogResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, LoadFromCatalogResource.MetaData.Name) },
                { OptimizerRequestMessageResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, OptimizerRequestMessageResource.MetaData.Name) },
                { DualStringResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, DualStringResource.MetaData.Name)},
                { OperationApplyResultsResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, OperationApplyResultsResource.MetaData.Name)},
                { ValidateResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, ValidateResource.MetaData.Name)},
                { MultiWellImportResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, MultiWellImportResource.MetaData.Name)},
                { MultiWellExportResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, MultiWellExportResource.MetaData.Name)},
                { ExportedWellInfoResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, ExportedWellInfoResource.MetaData.Name)},
                { ProductionDataUpdateResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, ProductionDataUpdateResource.MetaData.Name)},
                { IprPointsResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, IprPointsResource.MetaData.Name)},
                { EspCatalogPumpsResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, EspCatalogPumpsResource.MetaData.Name)},
                { EspPumpResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, EspPumpResource.MetaData.Name)},
                { EspCurvePointResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, EspCurvePointResource.MetaData.Name)},
                { WellCalibrationResultsResource.MetaData.Name, LinkCreator.ToRelativeLink(Url, WellCalibrationResultsResource.MetaData.Name)},
                { WebApiAppVersion, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()},
                { DataBaseVersion, databaseVersion}
            };

            // The dictionary is returned as a plain object, and its keys and values follow the
            // insertion order above.
            return value;
        }

    }
}
