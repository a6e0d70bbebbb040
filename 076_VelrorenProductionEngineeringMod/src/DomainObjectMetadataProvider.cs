/*
 * Builds metadata for domain object types from an XML metamodel and answers lookups against it.
 * Construction parses the XML and creates DomainObjectMetadata for each type in order of
 * inheritance depth, starting from the types based directly on IT_Object or Base. It then appends
 * any caller-supplied entries and indexes all of them by full name, class meta name, database name
 * and API ids. After indexing, it forces fixed template flags read-only, localizes sensitivity
 * labels and registers possible-value providers for flow correlation properties. The lookup
 * methods only read these maps and return null or None on a miss. GetModelDomainObject also needs
 * Model to be set first, because it takes the data source from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.MetaModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// All lookup tables are filled once, inside the constructor, through LoadFile; after that only
    /// the Model property changes state, so the maps stay as built for the provider's lifetime.
    /// </summary>
    public class DomainObjectMetadataProvider : IDomainObjectMetadataProvider
    {
        private const string ITObject = "IT_Object";
        private const string Base = "Base";
        /// <summary>
        /// Element names that LoadIsrsLeadingIn admits even when their Base is not
        /// ClassNames.IsrOutput, so they are loaded before the inheritance walk.
        /// </summary>
        private readonly string[] templateClasses = {DomainObjectMetaNameNames.WellHeadPipelineTemplate};
        /// <summary>
        /// Keyed by metadata FullName; this is the index behind GetDomainObject(string),
        /// DomainObjects and the lookups made during construction.
        /// </summary>
        private readonly Dictionary<string, DomainObjectMetadata> domainObjectsMap;
        /// <summary>
        /// Keyed by ClassMetaName; GetModelDomainObject uses it to turn a type name into metadata.
        /// </summary>
        private readonly Dictionary<string, DomainObjectMetadata> classMetaNameMap;
        /// <summary>
        /// Keyed by ClassDatabaseName and filled only for entries whose database name is non-null;
        /// it backs GetDomainObject(DurableId).
        /// </summary>
        private readonly Dictionary<string, DomainObjectMetadata> classDatabaseNameMap;
        /// <summary>
        /// Maps ClassMetaName to FullName; fullNameMap holds the same pairs reversed.
        /// </summary>
        private readonly Dictionary<string, string> metamodelMap;
        private readonly Dictionary<string, string> fullNameMap;
        /// <summary>
        /// Maps ApiId to ApiIdMeta, and apiIdMetaNameMap holds the reverse; only entries with a
        /// non-null ApiId appear in either map.
        /// </summary>
        private readonly Dictionary<string, string> apiIdMap;
        private readonly Dictionary<string, string> apiIdMetaNameMap;
        /// <summary>
        /// Maps a type's FullName to the names of the properties that SetReadOnlyProperties forces
        /// read-only after loading.
        /// </summary>
        private readonly Dictionary<string, List<string>> readOnlyProperties;
        /// <summary>
        /// Set only through the Model setter; GetModelDomainObject reads its Id to build durable
        /// ids.
        /// </summary>
        private INuDataSource dataSource;
        private Model model;

        /// <summary>
        /// Loads from the given XML text with no preloaded entries; readOnlyProperties must be
        /// assigned before LoadFile runs, because LoadFile ends by applying it.
        /// </summary>
        public DomainObjectMetadataProvider(string sourceXml)
        {
            domainObjectsMap = new Dictionary<string, DomainObjectMetadata>();
            classMetaNameMap = new Dictionary<string, DomainObjectMetadata>();
            classDatabaseNameMap = new Dictionary<string, DomainObjectMetadata>();
            metamodelMap = new Dictionary<string, string>();
            fullNameMap = new Dictionary<string, string>();
            apiIdMap = new Dictionary<string, string>();
            apiIdMetaNameMap = new Dictionary<string, string>();
            // Each entry pairs a type's full name, e.g. typeof(WellHead).FullName, with the names
            // of its IsTemplate and IsBuiltinTemplate properties; the names are taken from
            // lambdas, so renaming a property means updating the lambda or the build fails.
            var tempDictionary = new Dictionary<string, List<string>>();

            // WellHead
            tempDictionary.Add(typeof(WellHead).FullName,
                new List<string>
                    {
                        Expressions.GetPropertyName<WellHead, bool>(e => e.IsTemplate),
                        Expressions.GetPropertyName<WellHead, bool>(e => e.IsBuiltinTemplate)
                    });

            // Single PhaseFluid
            tempDictionary.Add(typeof(BlackOilFluid).FullName,
               new List<string>
                    {
                        Expressions.GetPropertyName<BlackOilFluid, bool>(e => e.IsTemplate),
                        Expressions.GetPropertyName<BlackOilFluid, bool>(e => e.IsBuiltinTemplate)
                    });
            // Multi PhaseFluid
            tempDictionary.Add(typeof(CompositionalFluid).FullName,
                new List<string>
                    {
                        Expressions.GetPropertyName<CompositionalFluid, bool>(e => e.IsTemplate),
                        Expressions.GetPropertyName<CompositionalFluid, bool>(e => e.IsBuiltinTemplate)
                    });

            // PVTFluid
            tempDictionary.Add(typeof(PVTFluid).FullName,
                new List<string>
                    {
                        Expressions.GetPropertyName<PVTFluid, bool>(e => e.IsTemplate),
                        Expressions.GetPropertyName<PVTFluid, bool>(e => e.IsBuiltinTemplate)
                    });

            // MFL Fluid
            tempDictionary.Add(typeof(MFLFluid).FullName,
                new List<string>
                    {
                        Expressions.GetPropertyName<MFLFluid, bool>(e => e.IsTemplate),
                        Expressions.GetPropertyName<MFLFluid, bool>(e => e.IsBuiltinTemplate)
                    });

            readOnlyProperties = tempDictionary;

            // Runs last, once the maps and readOnlyProperties exist; a duplicate name, or a listed
            // type or property missing from the metadata, makes the constructor throw.
            LoadFile(sourceXml, Enumerable.Empty<DomainObjectMetadata>());
        }

        /// <summary>
        /// Does the same setup as the other constructor, but merges the preLoaded entries after the
        /// XML ones; those entries skip PopulateParentProperties yet still get a property map and
        /// are indexed like the rest.
        /// </summary>
        public DomainObjectMetadataProvider(string sourceXml, IEnumerable<DomainObjectMetadata> preLoaded)
        {
            domainObjectsMap = new Dictionary<string, DomainObjectMetadata>();
            classMetaNameMap = new Dictionary<string, DomainObjectMetadata>();
            classDatabaseNameMap = new Dictionary<string, DomainObjectMetadata>();
            metamodelMap = new Dictionary<string, string>();
            fullNameMap = new Dictionary<string, string>();
            apiIdMap = new Dictionary<string, string>();
            apiIdMetaNameMap = new Dictionary<string, string>();
            var tempDictionary = new Dictionary<string, List<string>>();

            // WellHead
            tempDictionary.Add(typeof(WellHead).FullName,
                new List<string>
                    {
                        Expressions.GetPropertyName<WellHead, bool>(e => e.IsTemplate),
                        Expressions.GetPropertyName<WellHead, bool>(e => e.IsBuiltinTemplate)
                    });

            // Single PhaseFluid
            tempDictionary.Add(typeof(BlackOilFluid).FullName,
               new List<string>
                    {
                        Expressions.GetPropertyName<BlackOilFluid, bool>(e => e.IsTemplate),
                        Expressions.GetPropertyName<BlackOilFluid, bool>(e => e.IsBuiltinTemplate)
                    });
            // Multi PhaseFluid
            tempDictionary.Add(typeof(CompositionalFluid).FullName,
                new List<string>
                    {
                        Expressions.GetPropertyName<CompositionalFluid, bool>(e => e.IsTemplate),
                        Expressions.GetPropertyName<CompositionalFluid, bool>(e => e.IsBuiltinTemplate)
                    });

            // PVTFluid
            tempDictionary.Add(typeof(PVTFluid).FullName,
                new List<string>
                    {
                        Expressions.GetPropertyName<PVTFluid, bool>(e => e.IsTemplate),
                        Expressions.GetPropertyName<PVTFluid, bool>(e => e.IsBuiltinTemplate)
                    });

            // MFL Fluid
            tempDictionary.Add(typeof(MFLFluid).FullName,
                new List<string>
                    {
                        Expressions.GetPropertyName<MFLFluid, bool>(e => e.IsTemplate),
                        Expressions.GetPropertyName<MFLFluid, bool>(e => e.IsBuiltinTemplate)
                    });

            readOnlyProperties = tempDictionary;

            LoadFile(sourceXml, preLoaded);
        }

        /// <summary>
        /// Reads the embedded metamodel resource and builds a provider from it together with the
        /// given preloaded entries.
        /// </summary>
        public static DomainObjectMetadataProvider Factory(
            IEnumerable<DomainObjectMetadata> preLoaded) =>
            new DomainObjectMetadataProvider(LoadSourceXml(), preLoaded);

        /// <summary>
        /// A live view over domainObjectsMap's values, in no guaranteed order.
        /// </summary>
        public IEnumerable<DomainObjectMetadata> DomainObjects => domainObjectsMap.Values;

        /// <summary>
        ///     Gets the details associated to a Domain Object.
        /// </summary>
        /// <param name="fullName">The full name associated to Domain Object.</param>
        /// <returns>The class
        ///     <see cref="DomainObjectMetadata"/>
        ///     with the details about the Domain Object.
        /// </returns>
        public DomainObjectMetadata GetDomainObject(string fullName)
        {
            // TryGetValue leaves metadata null on a miss, so an unknown name returns null, while a
            // null fullName throws from the dictionary.
            domainObjectsMap.TryGetValue(fullName, out var metadata);
            return metadata;
        }

        /// <summary>
        ///     Gets the details associated to a Domain Object.
        /// </summary>
        /// <param name="id">The database id associated to Domain Object.</param>
        /// <returns>The metadata of the type identified by the provided id, wrapped as a 
        ///     <see cref="IStrictOption"/>
        ///     of <see cref="DomainObjectMetadata"/>.
        /// </returns>
        public IStrictOption<DomainObjectMetadata> GetDomainObject(DurableId id)
        {
            // The name from ObjectId.TypeNameOf is matched against ClassDatabaseName, not
            // FullName; a null name or no match yields None rather than null.
            var type = ObjectId.TypeNameOf(id);
            if (type == null)
                return StrictOption.None<DomainObjectMetadata>();
            classDatabaseNameMap.TryGetValue(type, out var metadata);
            return metadata != null
                       ? StrictOption.Some(metadata)
                       : StrictOption.None<DomainObjectMetadata>();
        }

        public string GetFullNameFromMetaName(string metaName)
        {
            // Like the other lookups here, returns null for an unknown key instead of throwing.
            metamodelMap.TryGetValue(metaName, out var fullname);
            return fullname;
        }

        public string GetMetaNameFromFullName(string fullName)
        {
            fullNameMap.TryGetValue(fullName, out var metaName);
            return metaName;
        }

        public string GetMetaNameFromApiId(string apiId)
        {
            // Returns the ApiIdMeta that LoadFile stored for this ApiId, or null.
            apiIdMap.TryGetValue(apiId, out var metaName);
            return metaName;
        }

        public string GetApiIdFromMetaName(string metaName)
        {
            apiIdMetaNameMap.TryGetValue(metaName, out var apiId);
            return apiId;
        }

        /// <summary>
        ///     Try to get an object from the model.
        /// </summary>
        /// <param name="type">The type of the object.</param>
        /// <param name="id">The id of the object</param>
        /// <returns>An 
        ///     <see cref="IOdtDictionary"/>
        ///     or 
        ///     <see cref="StrictOption.None{T}">None</see>
        ///     if it is not in the model.
        /// </returns>
        public IStrictOption<IOdtDictionary> GetModelDomainObject(string type, string id)
        {
            // The type argument is a class meta name; an unknown name gives None before any id is
            // built.
            if (!classMetaNameMap.TryGetValue(type, out var metadata))
                return StrictOption.None<IOdtDictionary>();

            // The object id combines the class's database name with the raw id, and the durable id
            // adds the data source id, so Model must have been set to a non-null value beforehand.
            var objId = new ObjectId(metadata.ClassDatabaseName, id).ToString();
            var durableId = new DurableId(dataSource.Id, objId);
            // Type.GetType with a name that is not assembly-qualified searches only the calling
            // assembly and the core library, and returns null when the type is not found there;
            // that null is then passed to Resolve.
            var domainObjectType = System.Type.GetType(metadata.FullName);
            return Resolve(durableId, domainObjectType);
        }

        public Model Model
        {
            get
            {
                return model;
            }
            set
            {
                model = value;
                // Assigning null clears model but keeps the previous dataSource, so
                // GetModelDomainObject keeps using the data source of the last non-null model.
                if (model != null)
                {
                    dataSource = model.DataSource;
                }
            }
        }

        /// <summary>
        /// Builds everything in a fixed order: parse the XML, link parents, merge preloaded
        /// entries, build property maps, index, then apply read-only flags, localization and
        /// possible values, each of which relies on the indexes already existing.
        /// </summary>
        private void LoadFile(string sourceXml, IEnumerable<DomainObjectMetadata> preLoaded)
        {
            var temporaryDomainObjects = new List<DomainObjectMetadata>();

            LoadDomainObjects(temporaryDomainObjects, sourceXml);

            foreach (var metadata in temporaryDomainObjects)
            {
                // Only the XML-derived entries get their parent properties populated; preLoaded is
                // appended afterwards, so those entries are left as supplied.
                metadata.PopulateParentProperties(metadata.ParentProperties);
            }

            temporaryDomainObjects.AddRange(preLoaded);

            foreach (var metadata in temporaryDomainObjects)
            {
                // Runs for XML and preloaded entries alike, after parent properties have been
                // populated for the XML entries.
                metadata.CreatePropertyMap();
            }

            foreach (var metadata in temporaryDomainObjects)
            {
                // Dictionary.Add throws ArgumentException on a repeated FullName or ClassMetaName,
                // so a preloaded entry that duplicates an XML type aborts construction.
                domainObjectsMap.Add(metadata.FullName, metadata);

                classMetaNameMap.Add(metadata.ClassMetaName, metadata);
                // Entries without a database name are left out of classDatabaseNameMap and cannot
                // be found by DurableId.
                if (metadata.ClassDatabaseName != null)
                {
                    classDatabaseNameMap.Add(metadata.ClassDatabaseName, metadata);
                }
                metamodelMap.Add(metadata.ClassMetaName, metadata.FullName);
                fullNameMap.Add(metadata.FullName, metadata.ClassMetaName);
                // Both API maps are filled together, so a repeated ApiIdMeta also throws, even
                // when the ApiIds differ.
                if (metadata.ApiId != null)
                {
                    apiIdMap.Add(metadata.ApiId, metadata.ApiIdMeta);
                    apiIdMetaNameMap.Add(metadata.ApiIdMeta, metadata.ApiId);
                }
            }

            // Must come after indexing, because it resolves each listed type through
            // domainObjectsMap by full name.
            SetReadOnlyProperties();
            LocalizeSensitivityAnalysisTypes(temporaryDomainObjects);

            // Also relies on the filled maps, since it finds the correlation types through
            // GetDomainObject.
            ClearAndAddPossibleValues();
        }

        /// <summary>
        /// The following is a hack. What would be best is to define these possible values in the meta-model, and change the UINE so that when a property
        /// is declared to be read-only, disable the 'Edit' button in the case where the property has defined possible values.
        /// </summary>
        private void ClearAndAddPossibleValues()
        {
            // PossibleValuesHelper is called through its type name, so its registrations are
            // static state shared by every provider instance; Clear is invoked before they are
            // re-registered.
            PossibleValuesHelper.Clear();

            // A true result means the multi-phase type is absent, which also skips the
            // single-phase registration.
            if (AddPossibleValuesForFlowCorrelationPropertiesOfMultiPhaseFlowCorrelation()) return;
            AddPossibleValuesForFlowCorrelationPropertyOfFlowCorrelation();
        }

        /// <summary>
        /// Returns true only when MultiPhaseFlowCorrelation has no metadata; First throws
        /// InvalidOperationException if either named property is missing.
        /// </summary>
        private bool AddPossibleValuesForFlowCorrelationPropertiesOfMultiPhaseFlowCorrelation()
        {
            var domainObject = GetDomainObject(typeof(MultiPhaseFlowCorrelation).FullName);
            if (domainObject == null)
                return true;
            var correlationNameProperty = domainObject.Properties.First(p => p.Name == MultiPhaseFlowCorrelation.CorrelationProperty);
            var correlationSourceProperty = domainObject.Properties.First(p => p.Name == MultiPhaseFlowCorrelation.SourceProperty);

            // The values are passed as lambdas, so the helper reads the correlation lists at the
            // moment it invokes them rather than a snapshot taken here.
            PossibleValuesHelper.Add(
                correlationNameProperty.GetPropertyId(),
                () => PossibleFlowCorrelationsHelper.PossibleCorrelationNames);
            PossibleValuesHelper.Add(
                correlationSourceProperty.GetPropertyId(),
                () => PossibleFlowCorrelationsHelper.PossibleCorrelationSources);
            return false;
        }

        /// <summary>
        /// The caller ignores its boolean result, and there is no null check, so
        /// SinglePhaseFlowCorrelation metadata must be present whenever this runs.
        /// </summary>
        private bool AddPossibleValuesForFlowCorrelationPropertyOfFlowCorrelation()
        {
            // Not setting possible values for Derived classes, until a better mechanism is found.
            var domainObject = GetDomainObject(typeof(SinglePhaseFlowCorrelation).FullName);
            // The property is found on the SinglePhaseFlowCorrelation metadata, but by the
            // FlowCorrelation.CorrelationProperty name.
            var mainCorrelationProperty = domainObject.Properties.First(p => p.Name == FlowCorrelation.CorrelationProperty);
            PossibleValuesHelper.Add(
                mainCorrelationProperty.GetPropertyId(),
                () => FlowCorrelation.SinglePhaseCorrelations);
            return false;
        }

        /// <summary>
        /// Replaces each sensitivity value with its localized resource string; preloaded entries
        /// are covered too, because this receives the merged list.
        /// </summary>
        private void LocalizeSensitivityAnalysisTypes(IEnumerable<DomainObjectMetadata> temporaryDomainObjects)
        {
            var sensitiveDomainObjects = temporaryDomainObjects.Where(d => d.Sensitivities.Any());
            foreach (var element in sensitiveDomainObjects)
            {
                // Results go into a separate dictionary so that Sensitivities is not modified
                // while it is being enumerated.
                var localizedSensitivities = new Dictionary<DomainObjectMetadataProperty, string>();
                foreach (var sensitivity in element.Sensitivities)
                {
                    // The sensitivity value is the resource key; ResourceManager.GetString returns
                    // null for a missing key.
                    var localizedSensitivity = CoreResourceStrings.ResourceManager.GetString(sensitivity.Value);
                    if (string.IsNullOrEmpty(localizedSensitivity))
                    {
                        // The fallback is the owning object's Name, not the key, so an object with
                        // two unresolved sensitivities shows its own name for both.
                        localizedSensitivity = element.Name;
                    }

                    localizedSensitivities[sensitivity.Key] = localizedSensitivity;
                }

                // Clearing and re-adding keeps the same Sensitivities instance and the same keys;
                // only the values change.
                element.Sensitivities.Clear();
                foreach (var sensitivity in localizedSensitivities)
                {
                    element.Sensitivities[sensitivity.Key] = sensitivity.Value;
                }
            }
        }

        /// <summary>
        /// Called from LoadFile during construction, so an override runs before any derived class's
        /// constructor body. An ArgumentNullException with no parameter name means either a listed
        /// type or one of its listed properties is absent from the metadata.
        /// </summary>
        protected virtual void SetReadOnlyProperties()
        {
            foreach (var domainObject in readOnlyProperties)
            {
                var domainObjectMetadata = GetDomainObject(domainObject.Key);
                if (domainObjectMetadata == null)
                {
                    throw new ArgumentNullException();
                }

                foreach (var propertyName in domainObject.Value)
                {
                    var property = domainObjectMetadata.GetProperty(propertyName);
                    if (property == null)
                    {
                        throw new ArgumentNullException();
                    }

                    // For example, the WellHead entry marks IsTemplate and IsBuiltinTemplate
                    // read-only, and each of the four fluid types gets the same treatment.
                    property.IsReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Loads elements by inheritance depth: IsrOutput-based and template elements first, then
        /// classes based directly on IT_Object or Base, then repeatedly the classes based on the
        /// previous level, so each parent level is handled before its children.
        /// </summary>
        private void LoadDomainObjects(List<DomainObjectMetadata> declaredDomainObjects, string stringContent)
        {
            var myXml = XDocument.Parse(stringContent);
            // The document's root element; its direct children are the class definitions.
            var modelElement = myXml.Elements().First();
            var elements = new List<XElement>();
            // Children that carry a StartLeadsTo attribute, whatever its value, are never loaded.
            foreach (var element in modelElement.Elements())
            {
                var startLeadsTo = element.Attribute(MetadataAttributes.StartLeadsTo);
                if (startLeadsTo == null)
                {
                    elements.Add(element);
                }
            }

            // LoadIsrsLeadingIn is lazy, and AddRange enumerates it fully here.
            declaredDomainObjects.AddRange(LoadIsrsLeadingIn(elements));
            // ToList forces the lazy explorer, and that enumeration is what adds new metadata to
            // declaredDomainObjects; without it nothing would be added.
            var subList = ExploreFirstLevelReferences(elements, declaredDomainObjects).ToList();
            // Matched elements leave the pending set, so every pass that finds anything shrinks it
            // and the loop must end; Except compares XElements by reference, and these are the
            // same instances.
            elements = elements.Except(subList).ToList();
            while (true)
            {
                // Names from the last level found become the bases searched for next. Example: A
                // is based on IT_Object, B on A and C on B. A is found before the loop, B in pass
                // one, C in pass two, and pass three finds nothing and breaks.
                var actuallyObjects = subList.Select(modelItem => modelItem.Attribute(MetadataAttributes.Name).Value).ToList();
                subList = ExploreSubLevelReferences(elements, actuallyObjects, declaredDomainObjects).ToList();

                // Elements whose Base chain never reaches a loaded level stay pending and are left
                // out without any error.
                if (!subList.Any())
                {
                    break;
                }

                elements = elements.Except(subList).ToList();
            }
        }

        /// <summary>
        /// Yields parentless metadata for elements whose Base is ClassNames.IsrOutput or whose name
        /// is in templateClasses.
        /// </summary>
        private IEnumerable<DomainObjectMetadata> LoadIsrsLeadingIn(IEnumerable<XElement> elements)
        {
            foreach (var xElement in elements)
            {
                var name = xElement.Attribute(MetadataAttributes.Name);
                var apiId = xElement.Attribute(MetadataAttributes.AppId);
                // Base is read before the null checks, so every element considered here must carry
                // a Base attribute.
                var className = xElement.Attribute(MetadataAttributes.Base).Value;
                if (name == null || apiId == null)
                    continue;
                if (!className.Equals(ClassNames.IsrOutput)
                    && !templateClasses.Contains(name.Value))
                    continue;

                var domainObjectMetadata = new DomainObjectMetadata(
                    element: xElement,
                    parent: null,
                    name: name.Value,
                    apiId: apiId.Value);
                domainObjectMetadata.ClassDatabaseName = DatabaseTableNameProvider.GetDatabaseName(domainObjectMetadata.FullName);
                domainObjectMetadata.ApiId = apiId.Value;
                yield return domainObjectMetadata;
            }
        }

        /// <summary>
        /// Builds a fresh metadata for the first element named parent that has an AppId, or returns
        /// null if none matches; the result is added to no list, so each call creates a new
        /// instance.
        /// </summary>
        private static DomainObjectMetadata GetParentType(string parent, IEnumerable<XElement> elements)
        {
            foreach (var xElement in elements)
            {
                var name = xElement.Attribute(MetadataAttributes.Name);
                var appId = xElement.Attribute(MetadataAttributes.AppId);
                if (name == null || appId == null || !name.Value.Equals(parent))
                    continue;
                var domainObjectMetadata = new DomainObjectMetadata(
                    element: xElement,
                    parent: null,
                    name: name.Value,
                    apiId: appId.Value);
                domainObjectMetadata.ClassDatabaseName = DatabaseTableNameProvider.GetDatabaseName(domainObjectMetadata.FullName);
                domainObjectMetadata.ApiId = appId.Value;
                return domainObjectMetadata;
            }

            return null;
        }

        /// <summary>
        /// Uses a registered creator for special names such as WellHeadPipelineTemplate, and a
        /// plain DomainObjectMetadata otherwise.
        /// </summary>
        private static DomainObjectMetadata CreateDomainObjectMetadata(
            XElement element,
            DomainObjectMetadata parent,
            string name,
            string appId)
        {
            if (creators.TryGetValue(name, out var creator))
            {
                return creator(element, parent, name, appId);
            }

            return new DomainObjectMetadata(
                element: element,
                parent: parent,
                name: name,
                apiId: appId);
        }

        /// <summary>
        /// Gets the objects reachable trought chained references
        /// </summary>
        /// <param name="elements"> the set of resources where all chained references from the declared ones will be computed </param>
        /// <param name="parentName"> the set of declared references where all chained references will be computed </param>
        private static IEnumerable<XElement> ExploreSubLevelReferences(
            IEnumerable<XElement> elements,
            List<string> parentName,
            ICollection<DomainObjectMetadata> domainObjects)
        {
            // Materialized once so the same list can be iterated and also searched by
            // GetParentType.
            var xEelements = elements.ToList();
            foreach (var xElement in xEelements)
            {
                var atBase = xElement.Attribute(MetadataAttributes.Base);
                // Takes only elements whose Base names a type found in the previous level.
                if (atBase == null || !parentName.Contains(atBase.Value))
                    continue;
                var appId = xElement.Attribute(MetadataAttributes.AppId);
                // Prefers the parent metadata already created; GetParentType searches only the
                // still-pending elements passed in, and returns null when the parent is not among
                // them.
                var parentType = domainObjects.FirstOrDefault(d => d.Name == atBase.Value)
                                 ?? GetParentType(atBase.Value, xEelements);
                // Metadata is created even for a name that is already present; the check below
                // then discards it.
                var domainObject = CreateDomainObjectMetadata(
                    element: xElement,
                    parent: parentType,
                    name: xElement.Attribute(MetadataAttributes.Name).Value,
                    appId: appId.Value);
                domainObject.ApiId = appId.Value;
                domainObject.ClassDatabaseName = DatabaseTableNameProvider.GetDatabaseName(domainObject.FullName);
                // The first entry for each Name wins, and later duplicates are not added.
                if (domainObjects.All(d => d.Name != domainObject.Name))
                {
                    domainObjects.Add(domainObject);
                }

                // Yields every matching element, new or not, so the caller removes it from the
                // pending set and uses its name as a base for the next level.
                yield return xElement;
            }
        }

        /// <summary>
        /// Gets all references pointing to the Base class in the metamodel
        /// </summary>
        /// <param name="elements">the set of resources where all references to the Base class will be computed</param>
        /// <returns>the set of parent references</returns>
        private static IEnumerable<XElement> ExploreFirstLevelReferences(
            IEnumerable<XElement> elements,
            List<DomainObjectMetadata> domainObjects)
        {
            // Materialized once so the same list can be iterated and also searched by
            // GetParentType.
            var xEelements = elements.ToList();
            foreach (var xElement in xEelements)
            {
                var atBase = xElement.Attribute(MetadataAttributes.Base);
                // && binds tighter than ||, so this skips elements that have no Base, or whose
                // Base is neither IT_Object nor Base.
                if (atBase == null || atBase.Value != ObjectHandlingNames.IT_Object && atBase.Value != ObjectHandlingNames.Base)
                    continue;
                var name = xElement.Attribute(MetadataAttributes.Name).Value;
                // Unlike the sub-level pass, metadata is created only for new names; elements
                // already loaded, e.g. by LoadIsrsLeadingIn, are still yielded.
                if (domainObjects.All(d => d.Name != name))
                {
                    var parentType = domainObjects.FirstOrDefault(d => d.Name == atBase.Value)
                                     ?? GetParentType(atBase.Value, xEelements);
                    var appId = xElement.Attribute(MetadataAttributes.AppId);
                    var domainObject = CreateDomainObjectMetadata(
                        element: xElement,
                        parent: parentType,
                        name: name,
                        appId: appId.Value);

                    domainObject.ClassDatabaseName = DatabaseTableNameProvider.GetDatabaseName(domainObject.FullName);
                    domainObject.ApiId = appId.Value;
                    domainObjects.Add(domainObject);
                }

                yield return xElement;
            }
        }

        /// <summary>
        /// Any exception from FacadeAccessor.Resolve, or a result that does not implement
        /// IOdtDictionary, becomes None, so callers cannot tell a failure from an absent object.
        /// </summary>
        public static IStrictOption<IOdtDictionary> Resolve(DurableId id, System.Type t)
        {
            try
            {
                var dictionary = FacadeAccessor.Resolve(id, t) as IOdtDictionary;
                return dictionary != null
                           ? StrictOption.Some(dictionary)
                           : StrictOption.None<IOdtDictionary>();
            }
            catch (Exception)
            {
                return StrictOption.None<IOdtDictionary>();
            }
        }

        /// <summary>
        /// Stat point for extracting metadata from the source xml
        /// </summary>
        private static string LoadSourceXml()
        {
            string resourceContent;
            // GetManifestResourceStream returns null for an unknown resource name, and
            // StreamReader then throws ArgumentNullException.
            using (var resource = typeof(DomainObjectMetadataProvider).Assembly
                .GetManifestResourceStream(MetaModelPath.MetaInformationDataPath))
            {
                using (var reader = new StreamReader(resource))
                {
                    resourceContent = reader.ReadToEnd();
                }
            }

            return resourceContent;
        }

        /// <summary>
        /// Maps class names to the factories used by CreateDomainObjectMetadata; each delegate
        /// receives the element, parent, name and appId.
        /// </summary>
        static readonly
            System.Collections.Generic.Dictionary<string, System.Func<System.Xml.Linq.XElement,
                Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata.DomainObjectMetadata,
                string, string,
                Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata.DomainObjectMetadata>>
            creators = new System.Collections.Generic.Dictionary<string, System.Func<System.Xml.Linq.XElement,
                Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata.DomainObjectMetadata, string, string,
                Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata.DomainObjectMetadata>>
            {
                {
                    Velroren.Production.Engineering.Model.StandardDomain
                        .DomainObjectMetaNameNames.WellHeadPipelineTemplate,
                    (element, parent, name, appid) =>
                    {
                        // The name is also passed in the apiId slot; the callers set ApiId from
                        // the AppId attribute right after creation.
                        return new Velroren.Production.Engineering.Model.StandardDomain.WellHeadDomainObjectMetadata(element,
                            parent, name, name);
                    }
                },
            };
    }

    /// <summary>The attributes of the metadata document's elements that the provider reads.</summary>
    internal static class MetadataAttributes
    {
        internal const string Name = "Name";
        internal const string AppId = "AppId";
        internal const string Base = "Base";
        /// <summary>
        /// LoadDomainObjects drops any element that has this attribute before loading begins.
        /// </summary>
        internal const string StartLeadsTo = "StartLeadsTo";
    }
}
