/*
 * Builds Hydra-style class descriptions from domain object metadata, one dictionary per domain
 * object, with string keys and object values. GetProperties writes the class header, its
 * operations and its supported properties. Before it lists properties, GetSupportedProperties
 * looks up the object's name in a table of per-type actions; these append read-only link
 * properties to the metadata itself and rebuild its property map. Each property then becomes
 * either a link entry or a plain supported-property entry whose range comes from GetPrimitiveType,
 * with enum values and unit and measurement ids added where known. The static tables are only read
 * after initialization, but the DomainObjectMetadata passed in is changed in place, so the
 * per-type actions guard against adding the same links again when the same metadata is described
 * more than once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Links;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

namespace Velroren.Production.Engineering.WebApi.Metadata
{
    /// <summary>
    /// Keeps no per-call state of its own; every table below is built once in the static
    /// initializer and only read afterwards.
    /// </summary>
    public static class WebApiPropertyMetadataProvider
    {
        /// <summary>
        /// Maps each extra link property name, always starting with "$", to the name of the link
        /// resource it targets. AddAdditionalOperationProperty indexes this table directly, so a
        /// name used there but missing here throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<string, string> DomainObjectMetadataPropertyNameTargetMap =
            new Dictionary<string, string>
            {
                {"$BoundaryPairFactory", BoundaryPairFactoryLinkResource.MetaData.Name},
                {"$CalculatedVariables", CalculatedVariablesLinkResource.MetaData.Name},
                {"$DualString", DualStringLinkResource.MetaData.Name},
                {"$FluidArtifact", GFALinkResource.MetaData.Name},
                {"$IprPoints", IprPointsLinkResource.MetaData.Name},
                {"$Keywords", OperationLinkResource.MetaData.Name},
                {"$LoadFromCatalog", LoadFromCatalogLinkResource.MetaData.Name},
                {"$NetworkBranchNames", NetworkBranchNamesLinkResource.MetaData.Name},
                {"$ConvertToSink", ConvertToSinkLinkResource.MetaData.Name},
                {"$ConvertToSource", ConvertToSourceLinkResource.MetaData.Name},
                {"$ConvertToWellHead", ConvertToWellHeadLinkResource.MetaData.Name},
                {"$OperationApplyResults", OperationApplyResultsLinkResource.MetaData.Name},
                {"$OptimizerRequestMessage", OptimizerRequestMessageLinkResource.MetaData.Name},
                {"$ResetBoundaryConditions", ResetBoundaryConditionsLinkResource.MetaData.Name},
                {"$SensitivityVariables", SensitivityVariablesLinkResource.MetaData.Name},
                {"$ExistingResults", SimulationResultsLinkResource.MetaData.Name},
                {"$Simulate", SimulateLinkResource.MetaData.Name},
                {"$WellExport", WellExportLinkResource.MetaData.Name},
                {"$WellImport", WellImportLinkResource.MetaData.Name},
                {"$CalibrationResults", WellCalibrationResultsLinkResource.MetaData.Name}
            };

        /// <summary>
        /// Appends one read-only Link property named name, whose Target comes from the table above
        /// and whose parent is this metadata, and passes appVersion on to AddProperty. With
        /// checkingBeforeAdding false, the property is added even if one of that name already
        /// exists. It does not rebuild the property map, so its callers run CreatePropertyMap after
        /// their additions.
        /// </summary>
        private static bool AddAdditionalOperationProperty(this DomainObjectMetadata domainObjectMetadata, string name,
            string appVersion = "", bool checkingBeforeAdding = false)
        {
            // The scan over Properties runs only when the caller asks for it; unchecked adds rely
            // on the caller's own guard instead.
            if (checkingBeforeAdding &&
                domainObjectMetadata.Properties.Any(e => e.Name == name))
            {
                return false;
            }

            domainObjectMetadata.AddProperty(
                new DomainObjectMetadataProperty
                {
                    Name = name,
                    Type = DomainObjectPropertyType.Link,
                    Target = DomainObjectMetadataPropertyNameTargetMap[name],
                    ParentName = domainObjectMetadata.Name,
                    IsReadOnly = true,
                }, appVersion);
            // True tells the caller that a property was really added; AddAdditionalFluidProperties
            // uses this to skip the map rebuild.
            return true;
        }

        /// <summary>
        /// All four links here are added unchecked, so the early return on an existing "$Keywords"
        /// is what stops a second call on the same metadata from duplicating them.
        /// </summary>
        private static void AddAdditionalGLDiagnosticsOperationProperties(DomainObjectMetadata domainObjectMetadata)
        {
            // If a domainObjectMetadata.Properties already has a name, 
            // it indicate the editor has added additional property, so it needn't to be added again.
            if (domainObjectMetadata.Properties.Any(e => e.Name == "$Keywords"))
            {
                return;
            }

            AddAdditionalOperationProperty(domainObjectMetadata, "$Keywords");
            AddAdditionalOperationProperty(domainObjectMetadata, "$Simulate");
            AddAdditionalOperationProperty(domainObjectMetadata, "$ResetBoundaryConditions");
            AddAdditionalOperationProperty(domainObjectMetadata, "$SensitivityVariables");
            domainObjectMetadata.CreatePropertyMap();
        }

        /// <summary>
        /// Adds the single IPR points link with an app-version suffix, checked, so repeat calls
        /// leave one copy; the map is rebuilt even when nothing was added.
        /// </summary>
        private static void AddAdditionalPerforationProperties(DomainObjectMetadata domainObjectMetadata)
        {
            AddAdditionalOperationProperty(domainObjectMetadata, "$IprPoints", "_2017.3", true);
            domainObjectMetadata.CreatePropertyMap();
        }

        /// <summary>
        /// Same shape as the GL diagnostics case without the reset link: three unchecked links
        /// guarded as a group by the "$Keywords" test, with an empty app version passed explicitly.
        /// </summary>
        private static void AddAdditionalVfpTablesOperationProperties(DomainObjectMetadata domainObjectMetadata)
        {
            // If a domainObjectMetadata.Properties already has a name, 
            // it indicate the editor has added additional property, so it needn't to be added again.
            if (domainObjectMetadata.Properties.Any(e => e.Name == "$Keywords"))
            {
                return;
            }

            AddAdditionalOperationProperty(domainObjectMetadata, "$Keywords", "", false);
            AddAdditionalOperationProperty(domainObjectMetadata, "$Simulate", "", false);
            AddAdditionalOperationProperty(domainObjectMetadata, "$SensitivityVariables", "", false);
            domainObjectMetadata.CreatePropertyMap();
        }

        /// <summary>
        /// Mixes both guard styles. The sensitivity and simulate links are checked one by one and
        /// always lead to a map rebuild, while "$Keywords" is added only when absent. On a second
        /// call neither part adds anything, and the method returns after the first rebuild.
        /// </summary>
        private static void AddAdditionalWcOperationProperties(DomainObjectMetadata domainObjectMetadata)
        {
            AddAdditionalOperationProperty(domainObjectMetadata, "$SensitivityVariables", "_2017.1", true);
            AddAdditionalOperationProperty(domainObjectMetadata, "$Simulate", "_2017.1", true);
            domainObjectMetadata.CreatePropertyMap();
            // If a domainObjectMetadata.Properties already has a name, 
            // it indicate the editor has added additional property, so it needn't to be added again.

            if (domainObjectMetadata.Properties.Any(e => e.Name == "$Keywords"))
            {
                return;
            }

            AddAdditionalOperationProperty(domainObjectMetadata, "$Keywords", "_2017.1");
            domainObjectMetadata.CreatePropertyMap();
        }

        /// <summary>
        /// Falls back to a generated sentence only when Description is null; an empty description
        /// is kept as it is. For example, Name "Pipe" with a null Description gives "A
        /// representation of a Pipe in the graph".
        /// </summary>
        private static string GetclassDescription(DomainObjectMetadata domainObject)
        {
            return domainObject.Description ?? $"A representation of a {domainObject.Name} in the graph";
        }

        /// <summary>
        /// Lazily maps each domain object through GetProperties. Nothing happens, including the
        /// in-place additions to the metadata, until the sequence is enumerated, and enumerating it
        /// twice runs everything twice.
        /// </summary>
        public static IEnumerable<Dictionary<string, object>> GetPropertiesForAllDomainObjects(
            IEnumerable<DomainObjectMetadata> domainObjects, IUnitsMeasurements unitMeasurements)
        {
            return domainObjects.Select(domainObject => GetProperties(domainObject, unitMeasurements));
        }

        /// <summary>
        /// The fluid link is checked before adding; when it already exists, the early return skips
        /// the rebuild.
        /// </summary>
        private static void AddAdditionalFluidProperties(DomainObjectMetadata domainObjectMetadata)
        {
            if (!AddAdditionalOperationProperty(domainObjectMetadata, "$FluidArtifact", "", true))
            {
                return;
            }

            domainObjectMetadata.CreatePropertyMap();
        }

        /// <summary>
        /// Builds on the network set. If "$Keywords" is absent, it first runs
        /// AddAdditionalNetworkOperationProperties, whose own "$Keywords" test still passes at that
        /// point, then adds three optimizer links unchecked. The test has to run before the network
        /// call, because that call itself adds "$Keywords".
        /// </summary>
        private static void AddAdditionalOptimizerOperationProperties(DomainObjectMetadata domainObjectMetadata)
        {
            // If a domainObjectMetadata.Properties already has a name, 
            // it indicate the editor has added additional property, so it needn't to be added again.
            if (domainObjectMetadata.Properties.Any(e => e.Name == "$Keywords"))
            {
                return;
            }

            AddAdditionalNetworkOperationProperties(domainObjectMetadata);
            AddAdditionalOperationProperty(domainObjectMetadata, "$OptimizerRequestMessage",
                "_2019.2");
            AddAdditionalOperationProperty(domainObjectMetadata, "$DualString", "_2019.2");
            AddAdditionalOperationProperty(domainObjectMetadata, "$OperationApplyResults",
                "_2019.2");
            domainObjectMetadata.CreatePropertyMap();
        }

        /// <summary>
        /// Adds the common network operation links: five unchecked behind the "$Keywords" guard,
        /// and the existing-results link checked with its own suffix. The action table reuses it
        /// for three operation types, and the optimizer and calibration methods call it too.
        /// </summary>
        private static void AddAdditionalNetworkOperationProperties(DomainObjectMetadata domainObjectMetadata)
        {
            // If a domainObjectMetadata.Properties already has a name, 
            // it indicate the editor has added additional property, so it needn't to be added again.
            if (domainObjectMetadata.Properties.Any(e => e.Name == "$Keywords"))
            {
                return;
            }

            AddAdditionalOperationProperty(domainObjectMetadata, "$Keywords", "_2017.1");
            AddAdditionalOperationProperty(domainObjectMetadata, "$Simulate", "_2017.1");
            AddAdditionalOperationProperty(domainObjectMetadata, "$BoundaryPairFactory",
                "_2017.1");
            AddAdditionalOperationProperty(domainObjectMetadata, "$ResetBoundaryConditions",
                "_2017.1");
            AddAdditionalOperationProperty(domainObjectMetadata, "$NetworkBranchNames",
                "_2017.1");
            AddAdditionalOperationProperty(domainObjectMetadata, "$ExistingResults", "_2019.2",
                true);
            domainObjectMetadata.CreatePropertyMap();
        }

        /// <summary>
        /// Has no guard of its own: the network method guards its set and the calibration results
        /// link is checked, so a repeat call adds nothing. On a first call the map is rebuilt once
        /// inside the network method and again here.
        /// </summary>
        private static void AddAdditionalWellCalibrationOperationProperties(DomainObjectMetadata domainObjectMetadata)
        {
            AddAdditionalNetworkOperationProperties(domainObjectMetadata);
            AddAdditionalOperationProperty(domainObjectMetadata, "$CalibrationResults",
                "_2017.1", true);
            domainObjectMetadata.CreatePropertyMap();
        }

        /// <summary>
        /// The simulate link is checked on its own and the map is rebuilt right away, so it is
        /// present even when the "$Keywords" guard then skips the four unchecked links.
        /// </summary>
        private static void AddAdditionalSystemAnalysisOperationProperties(DomainObjectMetadata domainObjectMetadata)
        {
            AddAdditionalOperationProperty(domainObjectMetadata, "$Simulate", "", true);
            domainObjectMetadata.CreatePropertyMap();
            // If a domainObjectMetadata.Properties already has a name, 
            // it indicate the editor has added additional property, so it needn't to be added again.
            if (domainObjectMetadata.Properties.Any(e => e.Name == "$Keywords"))
            {
                return;
            }

            AddAdditionalOperationProperty(domainObjectMetadata, "$Keywords");
            AddAdditionalOperationProperty(domainObjectMetadata, "$SensitivityVariables");
            AddAdditionalOperationProperty(domainObjectMetadata, "$CalculatedVariables");
            AddAdditionalOperationProperty(domainObjectMetadata, "$ResetBoundaryConditions");
            domainObjectMetadata.CreatePropertyMap();
        }

        /// <summary>
        /// Same guarded pattern, with five unchecked links plus the existing-results link, which is
        /// checked and carries its own app-version suffix.
        /// </summary>
        private static void AddAdditionalPtProfileOperationProperties(DomainObjectMetadata domainObjectMetadata)
        {
            // If a domainObjectMetadata.Properties already has a name, 
            // it indicate the editor has added additional property, so it needn't to be added again.
            if (domainObjectMetadata.Properties.Any(e => e.Name == "$Keywords"))
                return;

            AddAdditionalOperationProperty(domainObjectMetadata, "$Keywords");
            AddAdditionalOperationProperty(domainObjectMetadata, "$Simulate");
            AddAdditionalOperationProperty(domainObjectMetadata, "$ResetBoundaryConditions");
            AddAdditionalOperationProperty(domainObjectMetadata, "$SensitivityVariables");
            AddAdditionalOperationProperty(domainObjectMetadata, "$CalculatedVariables");
            AddAdditionalOperationProperty(domainObjectMetadata, "$ExistingResults", "_2019.2", true);
            domainObjectMetadata.CreatePropertyMap();
        }

        /// <summary>
        /// Adds the four nodal analysis links in the same guarded, unchecked style as the GL
        /// diagnostics case.
        /// </summary>
        private static void AddAdditionalNodalOperationProperties(DomainObjectMetadata domainObjectMetadata)
        {
            // If a domainObjectMetadata.Properties already has a name, 
            // it indicate the editor has added additional property, so it needn't to be added again.
            if (domainObjectMetadata.Properties.Any(e => e.Name == "$Keywords"))
            {
                return;
            }

            AddAdditionalOperationProperty(domainObjectMetadata, "$Keywords");
            AddAdditionalOperationProperty(domainObjectMetadata, "$Simulate");
            AddAdditionalOperationProperty(domainObjectMetadata, "$SensitivityVariables");
            AddAdditionalOperationProperty(domainObjectMetadata, "$ResetBoundaryConditions");
            domainObjectMetadata.CreatePropertyMap();
        }

        private static void AddAdditionalJunctionOperationProperties(DomainObjectMetadata domainObjectMetadata)
        {
            // For the new junction  the Converter methods will be the defaults and then 
            // will be added only if the methods doesn't allready exist.
            AddAdditionalOperationProperty(domainObjectMetadata, "$ConvertToWellHead", "", true);
            AddAdditionalOperationProperty(domainObjectMetadata, "$ConvertToSource", "", true);
            AddAdditionalOperationProperty(domainObjectMetadata, "$ConvertToSink", "", true);
            domainObjectMetadata.CreatePropertyMap();
        }

        /// <summary>
        /// Shared by every pump, compressor and valve entry in the action table; the catalog link
        /// is checked, so repeated calls leave a single copy.
        /// </summary>
        private static void AddAdditionalPumpCatalogProperties(DomainObjectMetadata domainObjectMetadata)
        {
            AddAdditionalOperationProperty(domainObjectMetadata, "$LoadFromCatalog", "", true);
            domainObjectMetadata.CreatePropertyMap();
        }

        /// <summary>
        /// Adds the export and import links, each checked on its own, so one can be present while
        /// the other is still added.
        /// </summary>
        private static void AddAdditionalWellheadOperationProperties(DomainObjectMetadata domainObjectMetadata)
        {
            AddAdditionalOperationProperty(domainObjectMetadata, "$WellExport", "", true);
            AddAdditionalOperationProperty(domainObjectMetadata, "$WellImport", "", true);
            domainObjectMetadata.CreatePropertyMap();
        }

        /// <summary>
        /// Keyed by the exact DomainObjectMetadata.Name, and names not listed get no extra links.
        /// Several names share one method: both fluid types use the fluid action, and three
        /// operation types use the network action.
        /// </summary>
        private static readonly Dictionary<string, Action<DomainObjectMetadata>> domainObjectActionMap =
            new Dictionary<string, Action<DomainObjectMetadata>>
            {
                {"NetworkSimOperation", AddAdditionalNetworkOperationProperties},
                {"WellOptimizerOperation", AddAdditionalOptimizerOperationProperties},
                {"PressureTempProfileOperation", AddAdditionalPtProfileOperationProperties},
                {"SystemAnalysisOperation", AddAdditionalSystemAnalysisOperationProperties},
                {"NodalAnalysisOperation", AddAdditionalNodalOperationProperties},
                {"WellHead", AddAdditionalWellheadOperationProperties},
                {"CompositionalFluid", AddAdditionalFluidProperties},
                {"MFLFluid", AddAdditionalFluidProperties},
                {"Junction", AddAdditionalJunctionOperationProperties},
                {"ESP", AddAdditionalPumpCatalogProperties},
                {"PCP", AddAdditionalPumpCatalogProperties},
                {"GenericPump", AddAdditionalPumpCatalogProperties},
                {"Compressor", AddAdditionalPumpCatalogProperties},
                {"FlowControlValve", AddAdditionalPumpCatalogProperties},
                {"WellCurvesOperation", AddAdditionalWcOperationProperties},
                {"GLDiagnosticsOperation", AddAdditionalGLDiagnosticsOperationProperties},
                {"VFPTablesOperation", AddAdditionalVfpTablesOperationProperties},
                {"Perforation", AddAdditionalPerforationProperties},
                {"SystemPerformanceOperation", AddAdditionalNetworkOperationProperties},
                {"DataMatchingOperation", AddAdditionalNetworkOperationProperties},
                {"WellCalibrationOperation", AddAdditionalWellCalibrationOperationProperties},
            };

        /// <summary>
        /// Builds one class entry: id, type and title first, then an optional subClassOf,
        /// description and label, and the operations and properties only when there are any.
        /// Calling it changes domainObject, because GetSupportedProperties runs the per-type
        /// action.
        /// </summary>
        public static Dictionary<string, object> GetProperties(DomainObjectMetadata domainObject,
            IUnitsMeasurements unitMeasurements)
        {
            var result = new Dictionary<string, object>
            {
                {"@id", domainObject.ClassStingrayMetaName}, 
                {"@type", "hydra:Class"},
                {"hydra:title", domainObject.Name + " class"}
            };

            // The parent's class name wins. A root object with a database name is declared a
            // subclass of a fixed node base class, and one with neither gets no subClassOf key.
            if (domainObject.Parent != null)
                result.Add("subClassOf", domainObject.Parent.ClassMetaName);
            else if (domainObject.ClassDatabaseName != null)
                result.Add("subClassOf", "metadata#NodeBase_2017.1");

            result.Add("description", GetclassDescription(domainObject));
            result.Add("label", domainObject.Name);

            // A deferred query: Any() only tests for a first element, and the stored sequence is
            // not materialized, so CreateOperation runs again each time the result is enumerated.
            var supportedOperationMetadata =
                domainObject.SupportedOperations.Select(CreateOperation);

            if (supportedOperationMetadata.Any())
            {
                result.Add("supportedOperation", supportedOperationMetadata);
            }

            // Null here means there are no properties at all, so the key is left out rather than
            // written as an empty list.
            var supportedProperties = GetSupportedProperties(domainObject, unitMeasurements);
            if (supportedProperties != null)
                result.Add("supportedProperty", supportedProperties);
            return result;
        }

        /// <summary>
        /// Turns one operation into a Hydra operation whose label and method are both the method's
        /// string form. The returns and expects keys are added only when set. The uri key is added
        /// only for a non-empty WebServiceUri, which must not be null because its Length is read.
        /// </summary>
        private static Dictionary<string, object> CreateOperation(SupportedOperationMetadata operationMetadata)
        {
            var result = new Dictionary<string, object>
            {
                {"@id", operationMetadata.Id},
                {"@type", "hydra:Operation"},
                {"label", operationMetadata.Method.ToString()},
                {"description", operationMetadata.Description},
                {"method", operationMetadata.Method.ToString()}
            };

            //The return type of the operation. Either an IRI or a class definition.
            if (operationMetadata.ReturnType != null)
            {
                result.Add("returns", operationMetadata.ReturnType);
            }

            //The expected Class of the body of the operation. May be absent, if the method does not expect any input.
            if (operationMetadata.InputType != null)
            {
                result.Add("expects", operationMetadata.InputType);
            }

            if (operationMetadata.WebServiceUri.Length > 0)
            {
                result.Add("uri", operationMetadata.WebServiceUri);
            }

            return result;
        }

        /// <summary>
        /// Runs the per-type action first, so the links it appends are already in Properties when
        /// they are read. Parent properties come first in the result, followed by the object's own;
        /// an empty result becomes null.
        /// </summary>
        private static IEnumerable<Dictionary<string, object>> GetSupportedProperties(DomainObjectMetadata domainObject,
            IUnitsMeasurements unitMeasurements)
        {
            if (domainObjectActionMap.ContainsKey(domainObject.Name))
            {
                domainObjectActionMap[domainObject.Name].Invoke(domainObject);
            }

            var result = domainObject.ParentProperties.Select(prop =>
                GetParentPropertyMap(domainObject, prop)).ToList();

            result.AddRange(domainObject.Properties.Select(prop => GetPropertyMap(domainObject, prop, unitMeasurements)));

            return result.Count > 0 ? result : null;
        }

        /// <summary>
        /// Parent properties get a minimal entry: their id, name, a generated description and fixed
        /// required and write-only flags, with no range, units or enum values.
        /// </summary>
        private static Dictionary<string, object> GetParentPropertyMap(DomainObjectMetadata domainObject,
            DomainObjectMetadataProperty prop)
        {
            var supportedProperties = new Dictionary<string, object>();

            supportedProperties.Add("property", prop.GetPropertyId());
            supportedProperties.Add("hydra:title", prop.Name);
            supportedProperties.Add("hydra:description", "The " + domainObject.Name + "'s " + prop.Name);
            supportedProperties.Add("required", false);
            supportedProperties.Add("readonly", prop.IsReadOnly);
            supportedProperties.Add("writeonly", false);
            return supportedProperties;
        }

        /// <summary>
        /// Built-in property types with a fixed XML Schema datatype IRI; GetPrimitiveType handles
        /// the Custom and Link types separately.
        /// </summary>
        private static readonly Dictionary<DomainObjectPropertyType, string> _typesMap =
            new Dictionary<DomainObjectPropertyType, string>
            {
                {DomainObjectPropertyType.String, "http://www.w3.org/2001/XMLSchema#string"},
                {DomainObjectPropertyType.Double, "http://www.w3.org/2001/XMLSchema#double"},
                {DomainObjectPropertyType.Integer, "http://www.w3.org/2001/XMLSchema#integer"},
                {DomainObjectPropertyType.Boolean, "http://www.w3.org/2001/XMLSchema#boolean"},
                {DomainObjectPropertyType.DateTime, "http://www.w3.org/2001/XMLSchema#dateTime"}
            };

        /// <summary>
        /// Link targets listed here always resolve to a fixed class id, whatever the property's
        /// AppVersion is.
        /// </summary>
        private static readonly Dictionary<string, string> FixedVersionForLinkedPropertiesMap = new Dictionary
            <string, string>
            {
                {
                    "RiskIndexLimits",
                    "metadata#RiskIndexLimits_2020.1"
                },
                {
                    "Source",
                    "metadata#Source_2017.1"
                },
                {
                    "FlowCorrelation",
                    "metadata#FlowCorrelation_2017.1"
                },
                {
                    "HeatTransferOptions",
                    "metadata#HeatTransferOptions_2017.1"
                },
            };

        /// <summary>
        /// Enum types whose listed values come from a custom method instead of every name returned
        /// by Enum.GetValues.
        /// </summary>
        private static readonly Dictionary<Type, Func<IEnumerable<string>>> _enumTypesConverter = new Dictionary
            <Type, Func<IEnumerable<string>>>
            {
                {
                    typeof(BICsCorrelationType),
                    GetBICsCorrelationType
                }
            };

        /// <summary>
        /// Resolves a property's range in this order: the XML Schema table, then the custom type
        /// string, then, for links, a fixed id or "metadata#" plus Target plus AppVersion. For
        /// example, a link with Target "Pipe" and AppVersion "_A" that is not in the fixed table
        /// gives "metadata#Pipe_A". Any other type yields an empty string.
        /// </summary>
        private static string GetPrimitiveType(DomainObjectMetadataProperty property)
        {
            if (_typesMap.ContainsKey(property.Type))
                return _typesMap[property.Type];
            if (property.Type == DomainObjectPropertyType.Custom)
                return property.CustomType;
            if (property.Type == DomainObjectPropertyType.Link)
            {
                if (FixedVersionForLinkedPropertiesMap.ContainsKey(property.Target))
                    return FixedVersionForLinkedPropertiesMap[property.Target];
                var typeName = property.Target + property.AppVersion;
                var type = "metadata#" + typeName;
                return type;
            }

            return string.Empty;
        }

        /// <summary>
        /// Yields each enum name except those containing OilAndGas1, OilAndGas2 or OilAndGas3.
        /// Contains is a substring test, so any name that merely includes one of these is dropped
        /// as well.
        /// </summary>
        private static IEnumerable<string> GetBICsCorrelationType()
        {
            foreach (var value in Enum.GetValues(typeof(BICsCorrelationType)))
            {
                var typeName = value.ToString();
                //remove the OilAndGas1/2/3 type names as they are basically merged into two 
                if (typeName.Contains("OilAndGas1") || typeName.Contains("OilAndGas2") ||
                    typeName.Contains("OilAndGas3"))
                    continue;
                yield return typeName;
            }
        }

        /// <summary>
        /// Builds one supported-property entry whose "property" value is a nested map. Custom-typed
        /// properties become Hydra links with a collection flag. All other types become supported
        /// properties with a range and, where they apply, enum values, units and the parent flag.
        /// Title, description and the fixed flags go into the outer map in both cases.
        /// </summary>
        private static Dictionary<string, object> GetPropertyMap(DomainObjectMetadata domainObject,
            DomainObjectMetadataProperty prop, IUnitsMeasurements unitsAndMeasurements)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();

            var linkPropertyMap = new Dictionary<string, object>();
            // Only names starting with "$" change, and then every "$" becomes "_", so "$Simulate"
            // is labelled "_Simulate".
            var backwardCompatibilityPropertyName = prop.Name.StartsWith("$") ? prop.Name.Replace("$", "_") : prop.Name;

            if (prop.Type == DomainObjectPropertyType.Custom)
            {
                // The nested map is added to the result before it is filled; later additions still
                // show up because the result holds that same dictionary object.
                result.Add("property", linkPropertyMap);
                linkPropertyMap.Add("@id", prop.GetPropertyId());
                linkPropertyMap.Add("@type", "hydra:Link");
                linkPropertyMap.Add("label", backwardCompatibilityPropertyName); //for backword compatibility
                var primitiveType = GetPrimitiveType(prop);
                linkPropertyMap.Add("range", primitiveType);
                // A custom type that is one of these four XML Schema primitives marks the value as
                // an ordered list.
                if (prop.CustomType == "http://www.w3.org/2001/XMLSchema#double" ||
                    prop.CustomType == "http://www.w3.org/2001/XMLSchema#boolean" ||
                    prop.CustomType == "http://www.w3.org/2001/XMLSchema#integer" ||
                    prop.CustomType == "http://www.w3.org/2001/XMLSchema#string")
                {
                    linkPropertyMap.Add("@container", "@list");
                }

                // Every custom property except "RelatedNodes" is flagged as a collection.
                if (!prop.Name.Equals("RelatedNodes"))
                {
                    linkPropertyMap.Add("stingray:Meta/IsCollection", true);
                }
                else
                {
                    linkPropertyMap.Add("stingray:Meta/IsCollection", false);
                }

                // Both branches record the real property name and the owning class, since the
                // label may have been rewritten from "$" to "_".
                linkPropertyMap.Add("stingray:Meta/ActualPropertyName", prop.Name);
                linkPropertyMap.Add("domain", new[] {domainObject.ClassMetaName});
            }
            else
            {
                result.Add("property", linkPropertyMap);
                linkPropertyMap.Add("@id", prop.GetPropertyId());
                linkPropertyMap.Add("@type", "hydra:SupportedProperty");

                //do a type conversion that is supported by stingray
                var primitiveType = GetPrimitiveType(prop);
                linkPropertyMap.Add("range", primitiveType);

                // Looks the enum type up first in the assembly that defines WellHead and falls
                // back to Type.GetType; the converter table then decides whether a custom value
                // list is used.
                if (prop.IsEnum)
                {
                    var assembly = typeof (WellHead).Assembly;
                    var enumType = assembly.GetType(prop.EnumType) ?? Type.GetType(prop.EnumType);
                    var listOfEnumValues = new List<string>();
                    if (_enumTypesConverter.ContainsKey(enumType))
                    {
                        listOfEnumValues = _enumTypesConverter[enumType]().ToList();
                    }
                    else
                    {
                        listOfEnumValues.AddRange(Enum.GetValues(enumType).Cast<object>().Select(value => value.ToString()));
                    }
                    linkPropertyMap.Add("owl:oneOf", listOfEnumValues.ToArray());
                }

                // A separate list of allowed values, keyed by property id, is consulted after the
                // enum check and written under the same "owl:oneOf" key.
                if (PossibleValuesHelper.ContainsKey(prop.GetPropertyId()))
                {
                    var anArrayOfPossibleValues = PossibleValuesHelper.GetAt(prop.GetPropertyId());
                    linkPropertyMap.Add("owl:oneOf", anArrayOfPossibleValues.ToArray());
                }

                linkPropertyMap.Add("label", backwardCompatibilityPropertyName); //for backword compatibility
                // Unit and measurement ids are added only when the measurement name resolves to a
                // unit. Each id is then written only if the supplied lookup knows the unit's
                // symbol or the measurement's name, so either can be present without the other.
                if (!string.IsNullOrEmpty(prop.Measurement))
                {
                    var unit = UnitHelpers.GetUnit(prop.Measurement);
                    if (unit != null)
                    {
                        UnitInfo unitInfo;
                        if (unitsAndMeasurements.UnitsBySymbol.TryGetValue(unit.Symbol, out unitInfo))
                            linkPropertyMap.Add("stingray:Meta/UnitProperty", unitInfo.Id);

                        MeasurementInfo measurementInfo;
                        if (unitsAndMeasurements.MeasurementsByName.TryGetValue(prop.Measurement, out measurementInfo))
                            linkPropertyMap.Add("stingray:Meta/MeasurementProperty", measurementInfo.Id);
                    }
                }

                linkPropertyMap.Add("stingray:Meta/ActualPropertyName", prop.Name);
                linkPropertyMap.Add("domain", new[] {domainObject.ClassMetaName});
                linkPropertyMap.Add("stingray:Meta/IsParent", prop.IsParentLink);
            }

            result.Add("hydra:title", prop.Name);

            // A null or empty description is replaced by a generated one; for example, domain
            // object "Pipe" and property "Length" give "The Pipe's Length".
            var description = !string.IsNullOrEmpty(prop.Description)
                ? prop.Description
                : "The " + domainObject.Name + "'s " + prop.Name;

            result.Add("hydra:description", description);
            result.Add("required", false);
            result.Add("readonly", prop.IsReadOnly);
            result.Add("writeonly", false);
            return result;
        }
    }
}
