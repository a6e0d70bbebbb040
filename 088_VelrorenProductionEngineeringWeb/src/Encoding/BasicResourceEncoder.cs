namespace Velroren.Production.Engineering.WebApi.Encoding
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Web;
    using System.Web.Http;

    using JetBrains.Annotations;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
    using Velroren.Production.Engineering.WebApi.Metadata.Resources;
    using Velroren.Production.Engineering.WebApi.Metadata.Resources.Links;
    using Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration;
    using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

    using Utility = Velroren.Production.Engineering.WebApi.Controllers.Helpers.Utility;

    // @class BasicResourceEncoder
    // @baseType IBasicResourceEncoder
    /// <summary>
    /// The basic resource encoder.
    /// </summary>
    public class BasicResourceEncoder : IBasicResourceEncoder
    {
        /// <summary>
        /// The key blacklist.
        /// </summary>
        [NotNull]
        private static readonly Dictionary<string, string> KeyBlacklist = new Dictionary<string, string>
        {
            { "Velroren.Production.Engineering.Model.StandardDomain.BinaryDataItem", "BulkData" }, 
            { "Velroren.Production.Engineering.Model.StandardDomain.CatalogVersion", "BlobData" }, 
            { "Velroren.Production.Engineering.Model.StandardDomain.FileBasedFluid", "FluidData" }, 
            { "Velroren.Production.Engineering.Model.StandardDomain.InvolvedEntity", "EntityData" }, 
            { "Velroren.Production.Engineering.Model.StandardDomain.MultiPhaseFlowCorrelation", "BlobData" },
            { "Velroren.Production.Engineering.Model.StandardDomain.Result", "BulkData" }, 
            { "Velroren.Production.Engineering.Model.StandardDomain.TaskExecution", "InputData" }, 
            { "Velroren.Production.Engineering.Model.StandardDomain.UserEquipment", "BlobData" }, 
            { "Velroren.Production.Engineering.Model.StandardDomain.WorkspaceDataRoot", "WorkspaceStateData" },
        };

        /// <summary>
        /// The empty string list.
        /// </summary>
        [NotNull]
        private static readonly List<string> EmptyStringList = new List<string>();

        /// <summary>
        /// Maps the runtime type of the object being encoded to the action that adds its link
        /// properties and their context entries. The lookup uses the exact runtime type, so a
        /// subclass of a listed type gets no links unless it is listed itself. Several types share
        /// one action, for example the three network-style operations share EncodNetworkSimLinks.
        /// </summary>
        [NotNull]
        private readonly Dictionary<Type, Action<IOdtDictionary, Dictionary<string, object>, Dictionary<string, object>, IUrlHelper, IDomainObjectMetadataProvider, IStatus>> _domainObjectActionMap =
            new Dictionary<Type, Action<IOdtDictionary, Dictionary<string, object>, Dictionary<string, object>, IUrlHelper, IDomainObjectMetadataProvider, IStatus>>
            {
                { typeof(NetworkSimOperation), EncodNetworkSimLinks }, 
                { typeof(WellOptimizerOperation), EncodNetworkSimLinks }, 
                { typeof(KeywordsResource), EncodeSimOperationLink }, 
                { typeof(PressureTempProfileOperation), EncodeSingleOperationLinks },
                { typeof(NodalAnalysisOperation), EncodeSingleOperationLinks }, 
                { typeof(WellCurvesOperation), EncodeWellCurvesLinks }, 
                { typeof(WellHead), EncodeWellHeadLink },
                { typeof(CompositionalFluid), EncodeGFALink }, 
                { typeof(MFLFluid), EncodeGFALink }, 
                { typeof(Junction), EncodeNodeConverterLinks },
                { typeof(ESP), EncodeLoadFromCatalogLink }, 
                { typeof(PCP), EncodeLoadFromCatalogLink }, 
                { typeof(Compressor), EncodeLoadFromCatalogLink },
                { typeof(GenericPump), EncodeLoadFromCatalogLink }, 
                { typeof(FlowControlValve), EncodeLoadFromCatalogLink }, 
                { typeof(SystemAnalysisOperation), EncodeSingleOperationLinks },
                { typeof(GLDiagnosticsOperation), EncodeGLDiagnosticsLink }, 
                { typeof(DataMatchingOperation), EncodeDataMatchingLink }, 
                { typeof(WellCalibrationOperation), EncodeWellCalibrationLink },
                { typeof(VFPTablesOperation), EncodeVfpTablesLinks }, 
                { typeof(Perforation), EncodePerforationLinks }, 
                { typeof(SystemPerformanceOperation), EncodNetworkSimLinks },
            };

        /// <summary>
        /// The get odt dictionary keys.
        /// </summary>
        /// <param name="odtDictionary">
        /// The odt dictionary.
        /// </param>
        /// <param name="deprecatedService">
        /// The deprecated service.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        [NotNull]
        private List<string> GetOdtDictionaryKeys([NotNull] IOdtDictionary odtDictionary, IDeprecatedPropertiesService deprecatedService)
        {
            // The object's type name is the key into KeyBlacklist, so it must be the full type
            // name, as in "Velroren.Production.Engineering.Model.StandardDomain.Result".
            string key = odtDictionary.ObjectType;
            // The list is a fresh copy, so removing the blacklisted key changes only this response
            // and not the property names the service keeps.
            var list = new List<string>(deprecatedService.GetPropertyNames(odtDictionary));

            string valueToRemove;
            // At most one bulky property per type is hidden, and only when the full property list
            // is used. A caller that names the property in requiredProperties still gets it,
            // because those keys bypass this method.
            if (KeyBlacklist.TryGetValue(key, out valueToRemove))
            {
                // List.Remove does nothing if the name is absent, so a blacklist entry for a
                // property the object lacks is harmless.
                list.Remove(valueToRemove);
            }

            return list;
        }

        /// <summary>
        /// The encode gl diagnostics link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        // @signature internal static void EncodeGLDiagnosticsLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        internal static void EncodeGLDiagnosticsLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        {
            // Each helper adds its own key to properties with Add. Calling the same helper twice
            // for one object, or mapping one type to two actions that share a helper, would throw
            // on the duplicate key.
            EncodeNetworkKeywordsLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            // The "_2017.1" passed here replaces the version suffix of the link type and of its
            // semantic id; see FixAppVersion.
            EncodeSimulateLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeSensitivityLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeResetBoundaryConditionsLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
        }

        /// <summary>
        /// The encode well calibration link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        // @signature internal static void EncodeWellCalibrationLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        internal static void EncodeWellCalibrationLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        {
            // Calibration operations get keywords, simulate, reset and results links, but no
            // sensitivity link.
            EncodeNetworkKeywordsLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeSimulateLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeResetBoundaryConditionsLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeWellCalibrationResultsLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
        }

        /// <summary>
        /// The encode well calibration results link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        // @signature internal static void EncodeWellCalibrationResultsLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, string appVersion = "_2017.1")
        internal static void EncodeWellCalibrationResultsLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, [CanBeNull] string appVersion = "_2017.1")
        {
            // A non-identifiable object gets an error on status and no $CalibrationResults link;
            // the method returns before touching properties or context.
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            var linkmetadata = new Dictionary<string, object>();
            // The empty link dictionary is added before the id is encoded. If ThrowIfFailed
            // throws, the caller's properties already hold an empty $CalibrationResults entry.
            properties.Add("$CalibrationResults", linkmetadata);

            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, nuidentifiable.DurableId, provider, status);
            // A failed identity encoding is raised as an exception here, not reported through
            // status, so one bad id aborts the whole response.
            maybeId.ThrowIfFailed();

            // The link is the results resource name with the encoded operation id as the
            // "operation" query value, for example Name + "?operation=" + id.
            var urlId = WellCalibrationResultsResource.MetaData.Name + "?operation=" + maybeId.Value;
            linkmetadata.Add("@id", urlId);
            linkmetadata.Add("@type", FixAppVersion(WellCalibrationResultsLinkResource.MetaData.ClassMetaName, appVersion));

            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = provider.GetDomainObject(objectType);
            // The semantic id has the form "stingray:" + class name + ".$CalibrationResults" +
            // AppVersion, and FixAppVersion then cuts it at the first "_20" and appends
            // appVersion.
            string semanticId = "stingray:" + metadataObject.Name + ".$CalibrationResults" + metadataObject.AppVersion;
            // TryAdd keeps an entry that is already in context, so the first action to register a
            // key wins.
            context.TryAdd("$CalibrationResults", FixAppVersion(semanticId, appVersion));
        }

        /// <summary>
        /// The encode data matching link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        // @signature internal static void EncodeDataMatchingLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        internal static void EncodeDataMatchingLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        {
            // Data matching gets keywords, simulate and reset links only.
            EncodeNetworkKeywordsLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeSimulateLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeResetBoundaryConditionsLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
        }

        /// <summary>
        /// The encode well curves links.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        // @signature internal static void EncodeWellCurvesLinks(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        internal static void EncodeWellCurvesLinks(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        {
            // Well curves get no reset boundary conditions link.
            EncodeNetworkKeywordsLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeSimulateLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeSensitivityLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
        }

        /// <summary>
        /// The encode vfp tables links.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        // @signature internal static void EncodeVfpTablesLinks(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        internal static void EncodeVfpTablesLinks(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        {
            EncodeNetworkKeywordsLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeSimulateLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeSensitivityLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
        }

        /// <summary>
        /// The encode perforation links.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        // @signature internal static void EncodePerforationLinks(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        internal static void EncodePerforationLinks(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        {
            // Perforations link to their IPR points with the perforation id as the "completion"
            // query value, not "operation".
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            var linkmetadata = new Dictionary<string, object>();
            properties.Add("$IprPoints", linkmetadata);

            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, nuidentifiable.DurableId, provider, status);
            maybeId.ThrowIfFailed();

            var urlId = IprPointsResource.MetaData.Name + "?completion=" + maybeId.Value;
            linkmetadata.Add("@id", urlId);
            // The version is fixed to "_2017.3" here, unlike the operation links, which default to
            // "_2017.1".
            linkmetadata.Add("@type", FixAppVersion(IprPointsLinkResource.MetaData.ClassMetaName, "_2017.3"));

            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = provider.GetDomainObject(objectType);
            string semanticId = "stingray:" + metadataObject.Name + ".$IprPoints" + metadataObject.AppVersion;
            context.TryAdd("$IprPoints", FixAppVersion(semanticId, "_2017.3"));
        }

        /// <summary>
        /// The encode sim operation link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="domainObjectMetadataProvider">
        /// The domain object metadata provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        // @signature internal static void EncodeSimOperationLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider domainObjectMetadataProvider, IStatus status)
        internal static void EncodeSimOperationLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider domainObjectMetadataProvider, IStatus status)
        {
            // This needs to be a KeywordsResource
            var resourceNetwork = odt as KeywordsResource;
            // Only KeywordsResource is mapped to this action, so this branch runs only if the map
            // and the type drift apart.
            if (resourceNetwork == null)
            {
                status.SignalError("Expected an object of type KeywordsResource");
                return;
            }

            // Create sub-dictionary for the link
            var linkmetadata = new Dictionary<string, object>();

            // Remove $Operation in case the property already exists.
            if (properties.ContainsKey("$Operation"))
            {
                // Removing the key first lets the link replace a $Operation value the properties
                // may already hold; a plain Add would throw on it.
                properties.Remove("$Operation");
            }

            // add new
            properties.Add("$Operation", linkmetadata);
            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, resourceNetwork.DurableId, domainObjectMetadataProvider, status);
            // The link id is the encoded id itself, with no resource name or query prefix.
            maybeId.ThrowIfFailed();         
            string urlId = maybeId.Value;

            linkmetadata.Add("@id", urlId);
            // This uses the resource Name, not ClassMetaName as the other links do, and applies no
            // version fix.
            linkmetadata.Add("@type", OperationLinkResource.MetaData.Name);

            // Create 'semantic identity'
            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = domainObjectMetadataProvider.GetDomainObject(objectType);
            string semid = "stingray:" + metadataObject.Name + ".$Operation" + metadataObject.AppVersion;
            // The context value is an object of the form {"@id": semid, "@type": "@id"}, so the
            // link is read as an IRI reference.
            context.TryAdd("$Operation", new Dictionary<string, object> { { "@id", semid }, { "@type", "@id" } });

            // now add a simpler one also
            string id = "stingray:/$Operation";
            // Because the key already exists from the line above, this TryAdd adds nothing when
            // both run on the same context. The simpler id applies only if $Operation was already
            // registered with neither value.
            context.TryAdd("$Operation", new Dictionary<string, object> { { "@id", id }, { "@type", "@id" } });
        }

        /// <summary>
        /// The encode node converter links.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="domainObjectMetadataProvider">
        /// The domain object metadata provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <exception cref="HttpResponseException">
        /// </exception>
        internal static void EncodeNodeConverterLinks(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider domainObjectMetadataProvider, IStatus status)
        {
            // Mapping from semantic ID to full class ID.
            var linksFull = new Dictionary<string, string>()
                {
                    { "$ConvertToWellHead", domainObjectMetadataProvider.GetDomainObject(typeof(WellHead).FullName).ClassMetaName },
                    { "$ConvertToSource", domainObjectMetadataProvider.GetDomainObject(typeof(Source).FullName).ClassMetaName },
                    { "$ConvertToSink", domainObjectMetadataProvider.GetDomainObject(typeof(Sink).FullName).ClassMetaName }
                };

            // Maps each conversion link to the class name of its link resource, which becomes the
            // "@type". The target class names above become the ToType query value.
            var linksClassMeta = new Dictionary<string, string>()
                {
                    { "$ConvertToWellHead", domainObjectMetadataProvider.GetDomainObject(typeof(ConvertToWellHeadLinkResource).FullName).ClassMetaName },
                    { "$ConvertToSource", domainObjectMetadataProvider.GetDomainObject(typeof(ConvertToSourceLinkResource).FullName).ClassMetaName },
                    { "$ConvertToSink", domainObjectMetadataProvider.GetDomainObject(typeof(ConvertToSinkLinkResource).FullName).ClassMetaName }
                };

            // Get the DomainObject id.
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            // One id is encoded once and shared by all three conversion links.
            IFallibleOption<string> id = IdentityEncoder.Encode(urlHelper, nuidentifiable.DurableId, domainObjectMetadataProvider, status);
            id.ThrowIfFailed();

            // Each conversion link becomes its own property, $ConvertToWellHead, $ConvertToSource
            // and $ConvertToSink. Add throws if one of these keys is already present.
            foreach (var link in linksFull)
            {
                var linkmetadata = new Dictionary<string, object>();
                properties.Add(link.Key, linkmetadata);

                // The target class name is URL-encoded because it is placed in a query string, for
                // example "...?From=<id>&ToType=<encoded class name>".
                var urlId = NodeConverterResource.MetaData.Name + "?From=" + id.Value + "&ToType=" + HttpUtility.UrlEncode(link.Value);
                linkmetadata.Add("@id", urlId);
                string type;
                // TryGetValue leaves type null if the key is missing, and the link would then
                // carry a null "@type". The two dictionaries above must therefore share their
                // keys.
                linksClassMeta.TryGetValue(link.Key, out type);
                linkmetadata.Add("@type", type);

                // Create 'semantic identity'
                var objectType = odt.ObjectType;
                // The metadata lookup does not depend on the loop, so the same semantic-id prefix
                // is built for every link.
                DomainObjectMetadata metadataObject = domainObjectMetadataProvider.GetDomainObject(objectType);
                string semid = "stingray:" + metadataObject.Name + "." + link.Key + metadataObject.AppVersion;
                context.TryAdd(link.Key, semid);
            }
        }

        /// <summary>
        /// The encode network branch names link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="domainObjectMetadataProvider">
        /// The domain object metadata provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        // @signature internal static void EncodeNetworkBranchNamesLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider domainObjectMetadataProvider, IStatus status, string appVersion = "_2017.1")
        internal static void EncodeNetworkBranchNamesLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider domainObjectMetadataProvider, IStatus status, [CanBeNull] string appVersion = "_2017.1")
        {
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            var linkmetadata = new Dictionary<string, object>();
            // Unlike the other helpers this uses TryAdd. If the key already exists, the new
            // dictionary is left unattached and the @id and @type added to it below are lost.
            properties.TryAdd("$NetworkBranchNames", linkmetadata);

            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, nuidentifiable.DurableId, domainObjectMetadataProvider, status);
            maybeId.ThrowIfFailed();

            var urlId = NetworkBranchNamesResource.MetaData.Name + "?operation=" + maybeId.Value;
            linkmetadata.Add("@id", urlId);
            // The link type takes no appVersion here; only the semantic id in context is
            // version-fixed.
            linkmetadata.Add("@type", NetworkBranchNamesLinkResource.MetaData.ClassMetaName);

            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = domainObjectMetadataProvider.GetDomainObject(objectType);
            string semanticId = "stingray:" + metadataObject.Name + ".$NetworkBranchNames" + metadataObject.AppVersion;
            context.TryAdd("$NetworkBranchNames", FixAppVersion(semanticId, appVersion));
        }

        /// <summary>
        /// The encode boundary pair factory link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="domainObjectMetadataProvider">
        /// The domain object metadata provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        // @signature internal static void EncodeBoundaryPairFactoryLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider domainObjectMetadataProvider, IStatus status, string appVersion = "_2017.1")
        internal static void EncodeBoundaryPairFactoryLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider domainObjectMetadataProvider, IStatus status, [CanBeNull] string appVersion = "_2017.1")
        {
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            var linkmetadata = new Dictionary<string, object>();
            // Same as $NetworkBranchNames: an existing $BoundaryPairFactory entry is kept, and the
            // values filled in below go nowhere.
            properties.TryAdd("$BoundaryPairFactory", linkmetadata);

            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, nuidentifiable.DurableId, domainObjectMetadataProvider, status);
            maybeId.ThrowIfFailed();

            var urlId = BoundaryPairFactoryResource.MetaData.Name + "?operation=" + maybeId.Value;
            linkmetadata.Add("@id", urlId);
            linkmetadata.Add("@type", BoundaryPairFactoryLinkResource.MetaData.ClassMetaName);

            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = domainObjectMetadataProvider.GetDomainObject(objectType);
            string semid = "stingray:" + metadataObject.Name + ".$BoundaryPairFactory" + metadataObject.AppVersion;
            context.TryAdd("$BoundaryPairFactory", FixAppVersion(semid, appVersion));
        }

        /// <summary>
        /// The encode single operation links.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        // @signature internal static void EncodeSingleOperationLinks(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        internal static void EncodeSingleOperationLinks(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        {
            EncodeNetworkKeywordsLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeSimulateLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeSensitivityLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            // Nodal analysis operations return from EncodeCalculatedVariablesLink without adding
            // this link.
            EncodeCalculatedVariablesLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeResetBoundaryConditionsLink(odt, properties, context, urlHelper, provider, status, "_2017.1");

            // Only pressure/temperature profile operations, among the single-operation types,
            // expose existing results, at version "_2019.2".
            if (odt is PressureTempProfileOperation)
            {
                ExistingResultsLink(odt, properties, context, urlHelper, provider, status, "_2019.2");
            }
        }

        /// <summary>
        /// The encode network sim links.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        // @signature internal static void EncodNetworkSimLinks(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        internal static void EncodNetworkSimLinks(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        {
            EncodeNetworkKeywordsLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeSimulateLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            // Network simulation types get boundary-pair and branch-name links in place of the
            // sensitivity links.
            EncodeBoundaryPairFactoryLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeNetworkBranchNamesLink(odt, properties, context, urlHelper, provider, status, "_2017.1");
            EncodeResetBoundaryConditionsLink(odt, properties, context, urlHelper, provider, status, "_2017.1");

            // Only well optimizer operations get the request message, dual string and apply
            // results links.
            if (odt is WellOptimizerOperation)
            {
                EncodeRequestMessageLink(odt, properties, context, urlHelper, provider, status, "_2019.2");
                EncodeDualStringLink(odt, properties, context, urlHelper, provider, status, "_2019.2");
                EncodeApplyResultsLink(odt, properties, context, urlHelper, provider, status, "_2019.2");
            }

            // Every type that uses this action gets an existing-results link.
            ExistingResultsLink(odt, properties, context, urlHelper, provider, status, "_2019.2");
        }

        /// <summary>
        /// The encode network keywords link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        // @signature internal static void EncodeNetworkKeywordsLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, string appVersion = "_2017.1")
        internal static void EncodeNetworkKeywordsLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, [CanBeNull] string appVersion = "_2017.1")
        {
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            var linkmetadata = new Dictionary<string, object>();
            properties.Add("$Keywords", linkmetadata);

            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, nuidentifiable.DurableId, provider, status);
            maybeId.ThrowIfFailed();

            var urlId = KeywordsResource.MetaData.Name + "?operation=" + maybeId.Value;
            linkmetadata.Add("@id", urlId);
            // For a class meta name such as "X_2018.1", FixAppVersion gives "X_2017.1" when
            // appVersion is "_2017.1".
            linkmetadata.Add("@type", FixAppVersion(KeywordsLinkResource.MetaData.ClassMetaName, appVersion));

            //// Create 'semantic identity' - extend operation link to data item according to this formula.
            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = provider.GetDomainObject(objectType);
            string semid = "stingray:" + metadataObject.Name + ".$Keywords" + metadataObject.AppVersion;
            context.TryAdd("$Keywords", FixAppVersion(semid, appVersion));
        }

        /// <summary>
        /// The encode dual string link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        // @signature internal static void EncodeDualStringLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, string appVersion = "_2019.2")
        internal static void EncodeDualStringLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, [CanBeNull] string appVersion = "_2019.2")
        {
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            var linkmetadata = new Dictionary<string, object>();
            properties.Add("$DualString", linkmetadata);

            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, nuidentifiable.DurableId, provider, status);
            maybeId.ThrowIfFailed();

            var urlId = DualStringResource.MetaData.Name + "?operation=" + maybeId.Value;
            linkmetadata.Add("@id", urlId);
            linkmetadata.Add("@type", FixAppVersion(DualStringLinkResource.MetaData.ClassMetaName, appVersion));

            //// Create 'semantic identity' - extend operation link to data item according to this formula.
            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = provider.GetDomainObject(objectType);
            string semid = "stingray:" + metadataObject.Name + ".$DualString" + metadataObject.AppVersion;
            context.TryAdd("$DualString", FixAppVersion(semid, appVersion));
        }

        /// <summary>
        /// The encode apply results link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        // @signature internal static void EncodeApplyResultsLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, string appVersion = "_2019.2")
        internal static void EncodeApplyResultsLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, [CanBeNull] string appVersion = "_2019.2")
        {
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            var linkmetadata = new Dictionary<string, object>();
            properties.Add("$OperationApplyResults", linkmetadata);

            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, nuidentifiable.DurableId, provider, status);
            maybeId.ThrowIfFailed();

            var urlId = OperationApplyResultsResource.MetaData.Name + "?operation=" + maybeId.Value;
            linkmetadata.Add("@id", urlId);
            linkmetadata.Add("@type", FixAppVersion(OperationApplyResultsLinkResource.MetaData.ClassMetaName, appVersion));

            //// Create 'semantic identity' - extend operation link to data item according to this formula.
            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = provider.GetDomainObject(objectType);
            string semid = "stingray:" + metadataObject.Name + ".$OperationApplyResults" + metadataObject.AppVersion;
            context.TryAdd("$OperationApplyResults", FixAppVersion(semid, appVersion));
        }

        /// <summary>
        /// The existing results link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        // @signature internal static void ExistingResultsLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, string appVersion = "_2019.2")
        internal static void ExistingResultsLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, [CanBeNull] string appVersion = "_2019.2")
        {
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            var linkmetadata = new Dictionary<string, object>();
            properties.Add("$ExistingResults", linkmetadata);

            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, nuidentifiable.DurableId, provider, status);
            maybeId.ThrowIfFailed();

            var urlId = SimulationResultsResource.MetaData.Name + "?operation=" + maybeId.Value;
            linkmetadata.Add("@id", urlId);
            linkmetadata.Add("@type", FixAppVersion(SimulationResultsLinkResource.MetaData.ClassMetaName, appVersion));

            //// Create 'semantic identity' - extend operation link to data item according to this formula.
            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = provider.GetDomainObject(objectType);
            string semid = "stingray:" + metadataObject.Name + ".$ExistingResults" + metadataObject.AppVersion;
            context.TryAdd("$ExistingResults", FixAppVersion(semid, appVersion));
        }

        /// <summary>
        /// The encode request message link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        // @signature internal static void EncodeRequestMessageLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, string appVersion = "_2019.2")
        internal static void EncodeRequestMessageLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, [CanBeNull] string appVersion = "_2019.2")
        {
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            var linkmetadata = new Dictionary<string, object>();
            properties.Add("$OptimizerRequestMessage", linkmetadata);

            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, nuidentifiable.DurableId, provider, status);
            maybeId.ThrowIfFailed();

            var urlId = OptimizerRequestMessageResource.MetaData.Name + "?operation=" + maybeId.Value;
            linkmetadata.Add("@id", urlId);
            linkmetadata.Add("@type", FixAppVersion(OptimizerRequestMessageLinkResource.MetaData.ClassMetaName, appVersion));

            //// Create 'semantic identity' - extend operation link to data item according to this formula.
            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = provider.GetDomainObject(objectType);
            string semid = "stingray:" + metadataObject.Name + ".$OptimizerRequestMessage" + metadataObject.AppVersion;
            context.TryAdd("$OptimizerRequestMessage", FixAppVersion(semid, appVersion));
        }

        /// <summary>
        /// The fix app version.
        /// </summary>
        /// <param name="original">
        /// The original.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        // @signature internal static string FixAppVersion(string original, string appVersion)
        internal static string FixAppVersion(string original, [CanBeNull] string appVersion)
        {
            // With a null or empty appVersion the name is returned unchanged.
            if (string.IsNullOrEmpty(appVersion))
            {
                return original;
            }

            // Only the first "_20" counts, and everything after it is dropped. For example,
            // "Foo_2018.1" with "_2017.1" becomes "Foo_2017.1", and "A_20x_2019" with "_2017.1"
            // becomes "A_2017.1".
            var ind = original.IndexOf("_20", StringComparison.Ordinal);
            // A name that starts with "_20", or has no "_20", is returned unchanged; appVersion is
            // never simply appended.
            if (ind <= 0)
            {
                return original;
            }

            var head = original.Substring(0, ind);
            return head + appVersion;
        }

        /// <summary>
        /// The encode well head link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <exception cref="HttpResponseException">
        /// </exception>
        internal static void EncodeWellHeadLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        {
            var wellHead = odt as WellHead;
            if (wellHead == null)
            {
                // This needs to be a WellHead
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            // Create 'semantic identity'
            var objectType = odt.ObjectType;
            var metadataObject = provider.GetDomainObject(objectType);
            var semid = "stingray:" + metadataObject.Name + ".$WellExport" + metadataObject.AppVersion;
            // Context entries are added before the id is encoded, so they stay in context even if
            // ThrowIfFailed throws.
            context.TryAdd("$WellExport", semid);
            var semid2 = "stingray:" + metadataObject.Name + ".$WellImport" + metadataObject.AppVersion;
            context.TryAdd("$WellImport", semid2);
            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, wellHead.DurableId, provider, status);
            maybeId.ThrowIfFailed();

            // The export and import links share the same encoded id, passed as the "wellhead"
            // query value.
            properties.Add(
                "$WellExport",
                new Dictionary<string, object>
                    {
                        { "@id", WellExportResource.MetaData.Name + "?wellhead=" + maybeId.Value }, 
                        { "@type", WellExportLinkResource.MetaData.ClassMetaName }
                    });

            properties.Add(
                "$WellImport",
                new Dictionary<string, object>
                    {
                        { "@id", WellImportResource.MetaData.Name + "?wellhead=" + maybeId.Value }, 
                        { "@type", WellImportLinkResource.MetaData.ClassMetaName }
                    });
        }

        /// <summary>
        /// The encode gfa link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <exception cref="HttpResponseException">
        /// </exception>
        internal static void EncodeGFALink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        {
            // This needs to be a INuIdentifiable
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            var linkmetadata = new Dictionary<string, object>();
            // CompositionalFluid and MFLFluid both get this link under $FluidArtifact, with the
            // fluid id as the "fluid" query value.
            properties.Add("$FluidArtifact", linkmetadata);

            string urlId;
            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, nuidentifiable.DurableId, provider, status);
            maybeId.ThrowIfFailed();

            urlId = GFAResource.MetaData.Name + "?fluid=" + maybeId.Value;

            linkmetadata.Add("@id", urlId);
            linkmetadata.Add("@type", GFALinkResource.MetaData.ClassMetaName);

            // Create 'semantic identity'
            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = provider.GetDomainObject(objectType);
            string semid = "stingray:" + metadataObject.Name + ".$FluidArtifact" + metadataObject.AppVersion;
            context.TryAdd("$FluidArtifact", semid);
        }

        /// <summary>
        /// The encode load from catalog link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <exception cref="HttpResponseException">(or the common HttpResponseExceptionwill be thrown</exception>
        internal static void EncodeLoadFromCatalogLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status)
        {
            // This needs to be a INuIdentifiable
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            var linkmetadata = new Dictionary<string, object>();
            properties.Add("$LoadFromCatalog", linkmetadata);

            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, nuidentifiable.DurableId, provider, status);
            maybeId.ThrowIfFailed();

            // The encoded node id is turned into a 'node' query parameter for the catalog link.
            var urlId = LoadFromCatalogResource.MetaData.Name + "?" + maybeId.Value.Replace("Node?id", "node");
            linkmetadata.Add("@id", urlId);
            linkmetadata.Add("@type", LoadFromCatalogLinkResource.MetaData.ClassMetaName);

            // Create 'semantic identity'
            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = provider.GetDomainObject(objectType);
            string semid = "stingray:" + metadataObject.Name + ".$LoadFromCatalog" + metadataObject.AppVersion;
            context.TryAdd("$LoadFromCatalog", semid);
        }

        /// <summary>
        /// The encode simulate link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        // @signature internal static void EncodeSimulateLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, string appVersion = "_2017.1")
        internal static void EncodeSimulateLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, [CanBeNull] string appVersion = "_2017.1")
        {
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                status.SignalError("Expected an object of type INuIdentifiable");
                return;
            }

            var linkmetadata = new Dictionary<string, object>();
            properties.Add("$Simulate", linkmetadata);

            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, nuidentifiable.DurableId, provider, status);
            maybeId.ThrowIfFailed();

            var urlId = SimulateResponseResource.MetaData.Name + "?operation=" + maybeId.Value;
            linkmetadata.Add("@id", urlId);
            linkmetadata.Add("@type", FixAppVersion(SimulateLinkResource.MetaData.ClassMetaName, appVersion));

            // Create 'semantic identity'
            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = provider.GetDomainObject(objectType);
            string semid = "stingray:" + metadataObject.Name + ".$Simulate" + metadataObject.AppVersion;
            context.TryAdd("$Simulate", FixAppVersion(semid, appVersion));
        }

        /// <summary>
        /// The encode sensitivity link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        // @signature internal static void EncodeSensitivityLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, string appVersion = "_2017.1")
        internal static void EncodeSensitivityLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, [CanBeNull] string appVersion = "_2017.1")
        {
            // GetIdentifiable returns null after signalling the error, yet Encode is still called
            // with it. A non-identifiable object therefore fails at identifiable.DurableId rather
            // than returning.
            var nuidentifiable = GetIdentifiable(odt, status);

            Encode(odt, properties, urlHelper, nuidentifiable, provider, context, status, "$SensitivityVariables", SensitivityVariablesResource.MetaData.Name, SensitivityVariablesLinkResource.MetaData.ClassMetaName, appVersion);
        }

        /// <summary>
        /// The encode calculated variables link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        // @signature internal static void EncodeCalculatedVariablesLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, string appVersion = "_2017.1")
        internal static void EncodeCalculatedVariablesLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, [CanBeNull] string appVersion = "_2017.1")
        {
            var nuidentifiable = GetIdentifiable(odt, status);

            // A nodal-analysis operation gets no $CalculatedVariables link, but the other
            // single-operation links still apply.
            if (nuidentifiable is INodalAnalysisOperation)
            {
                return;
            }

            Encode(odt, properties, urlHelper, nuidentifiable, provider, context, status, "$CalculatedVariables", CalculatedVariablesResource.MetaData.Name, CalculatedVariablesLinkResource.MetaData.ClassMetaName, appVersion);
        }

        /// <summary>
        /// The encode reset boundary conditions link.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        // @signature internal static void EncodeResetBoundaryConditionsLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, string appVersion = "_2017.1")
        internal static void EncodeResetBoundaryConditionsLink(IOdtDictionary odt, Dictionary<string, object> properties, Dictionary<string, object> context, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status, [CanBeNull] string appVersion = "_2017.1")
        {
            // Same null path as EncodeSensitivityLink: an error is signalled, but encoding
            // continues.
            var nuidentifiable = GetIdentifiable(odt, status);

            Encode(odt, properties, urlHelper, nuidentifiable, provider, context, status, "$ResetBoundaryConditions", ResetBoundaryConditionsResource.MetaData.Name, ResetBoundaryConditionsLinkResource.MetaData.ClassMetaName, appVersion);
        }

        /// <summary>
        /// The encode.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="identifiable">
        /// The identifiable.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="variablesLinkName">
        /// The variables link name.
        /// </param>
        /// <param name="metadataName">
        /// The metadata name.
        /// </param>
        /// <param name="classMetaName">
        /// The class meta name.
        /// </param>
        /// <param name="appVersion">
        /// The app version.
        /// </param>
        // @signature private static void Encode(IOdtDictionary odt, Dictionary<string, object> properties, IUrlHelper urlHelper, INuIdentifiable identifiable, IDomainObjectMetadataProvider provider, Dictionary<string, object> context, IStatus status, string variablesLinkName, string metadataName, string classMetaName, string appVersion)
        private static void Encode(IOdtDictionary odt, Dictionary<string, object> properties, IUrlHelper urlHelper, INuIdentifiable identifiable, IDomainObjectMetadataProvider provider, Dictionary<string, object> context, IStatus status, string variablesLinkName, string metadataName, string classMetaName, [CanBeNull] string appVersion)
        {
            var linkmetadata = new Dictionary<string, object>();
            // Shared body for the sensitivity, calculated-variables and reset links. The key,
            // resource name and link class are passed in, and the query value is always
            // "operation".
            properties.Add(variablesLinkName, linkmetadata);

            // Use the identityEncoder to get the ID string.
            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, identifiable.DurableId, provider, status);
            maybeId.ThrowIfFailed();

            var urlId = metadataName + "?operation=" + maybeId.Value;
            linkmetadata.Add("@id", urlId);
            linkmetadata.Add("@type", FixAppVersion(classMetaName, appVersion));

            // Create 'semantic identity'
            var objectType = odt.ObjectType;
            DomainObjectMetadata metadataObject = provider.GetDomainObject(objectType);
            var semid2 = "stingray:" + metadataObject.Name + "." + variablesLinkName + metadataObject.AppVersion;
            context.TryAdd(variablesLinkName, FixAppVersion(semid2, appVersion));
        }

        /// <summary>
        /// The get identifiable.
        /// </summary>
        /// <param name="odt">
        /// The odt.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <returns>
        /// The <see cref="INuIdentifiable"/>.
        /// </returns>
        // @signature private static INuIdentifiable GetIdentifiable(IOdtDictionary odt, IStatus status)
        private static INuIdentifiable GetIdentifiable(IOdtDictionary odt, IStatus status)
        {
            var nuidentifiable = odt as INuIdentifiable;
            if (nuidentifiable == null)
            {
                // Returns null after signalling; callers must check the result themselves.
                status.SignalError("Expected an object of type INuIdentifiable");
            }

            return nuidentifiable;
        }

        /// <param name="contextController">
        /// The jsonApi.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="odtDictionary">
        /// The odt dictionary.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="controllerExtensions">
        /// The controller extensions.
        /// </param>
        /// <param name="requiredProperties">
        /// The reqProps.
        /// </param>
        /// <returns>
        /// The <see cref="Dictionary{TKey,TValue}"/>.
        /// </returns>
        public IFallibleOption<Dictionary<string, object>> Encode(
            [NotNull] IContextController contextController, 
            [NotNull] IOdtDictionary odtDictionary, 
            [NotNull] IUrlHelper urlHelper, 
            [NotNull] IDomainObjectMetadataProvider provider, 
            [NotNull] IStatus status, 
            [NotNull] IControllerExtensions controllerExtensions,
            [CanBeNull] List<string> requiredProperties)

        {
            // Builds the JSON-LD object for one domain object: an optional @context, @type and
            // @id, the filtered properties, then the action links. A null or empty
            // requiredProperties means "return everything".
            var ret = new Dictionary<string, object>();

            // Create the top level context and add it to the return dictionary.
            var contextForResult = contextController.TopLevelContext(urlHelper);

            var reqProps = requiredProperties ?? EmptyStringList;
            var isReqPropEmpty = reqProps.Count == 0;
            // The context is returned only when nothing was filtered or "@context" is requested
            // explicitly. It is still built and filled in either case, since the link steps below
            // write into it.
            if (isReqPropEmpty || reqProps.Contains("@context"))
            {
                ret.Add("@context", contextForResult);
            }

            // Get some metadata information.
            string objectType = odtDictionary.ObjectType;
            DomainObjectMetadata metadataObject = provider.GetDomainObject(objectType);

            // Unknown types produce a failed result with 404, not an exception, and the status
            // error is set as well.
            if (metadataObject == null)
            {
                status.SignalError(string.Format("Cannot find DomainObjectMetadata for {0}", objectType));
                return FallibleOption.Failed<Dictionary<string, object>>(
                    new HttpResponseException(System.Net.HttpStatusCode.NotFound));
            }

            // If this object includes a warning property, make sure there is an empty (possibly) warning property.
            if (Velroren.Production.Engineering.WebApi.Metadata.Resources.ResourceBase.HasWarningsProperty(objectType, provider) && !odtDictionary.ContainsKey("Warnings"))
            {
                // Warnings are taken from status at this point, so errors signalled later in this
                // method are not included. The object itself is changed by adding the key.
                List<string> warnings = Utility.UnpackWarnings(status);
                odtDictionary.Add("Warnings", warnings);
            }

            // Objects without a durable identity are identified by the request url relative to the api root.
            if (!(odtDictionary is INuIdentifiable))
            {
                string requestUrl = urlHelper.UrlRequest().AbsoluteUri;
                int apiIndex = requestUrl.IndexOf("/api/", StringComparison.CurrentCultureIgnoreCase);
                if (apiIndex >= 0)
                {
                    requestUrl = requestUrl.Substring(apiIndex + "/api/".Length);
                }

                ret.Add("@id", requestUrl);
            }

            // Add all properties of the object to the result and collect their context entries.
            var contextEntriesForResults = new Dictionary<string, object>();
            var resultProperties = GetObjectProperties(
                odtDictionary, 
                metadataObject, 
                urlHelper, 
                provider, 
                contextEntriesForResults, 
                status, 
                controllerExtensions,
                reqProps);

            // The indexer overwrites, so a property named "@context" or "@id" would replace the
            // value already set.
            foreach (KeyValuePair<string, object> kvp in resultProperties)
            {
                ret[kvp.Key] = kvp.Value;
            }

            // Merge in context entries generated by actions.
            foreach (var pair in contextEntriesForResults)
            {
                // The "@id" key is skipped so it is not merged into the context.
                if (pair.Key != "@id")
                {
                    // ResultValues and Locations are given "@container": "@list" so their order
                    // survives JSON-LD processing.
                    if (pair.Key.Equals("ResultValues") || pair.Key.Equals("Locations"))
                    {
                        // this is here to force specific semantification which the Common Client code depends on
                        contextForResult.Add(pair.Key, new Dictionary<string, object> { { "@id", pair.Value }, { "@container", "@list" } });
                    }
                    else
                    {
                        // Add throws if the top-level context already defines a key that was
                        // collected from the properties.
                        contextForResult.Add(pair.Key, pair.Value);
                    }
                }
            }

            // Actions run only when the request is unfiltered or names at least one "$" property,
            // so plain field queries skip the link work and its id encoding.
            bool doEncode = isReqPropEmpty || AnyActionPropertyInList(reqProps);

            Action<IOdtDictionary, Dictionary<string, object>, Dictionary<string, object>, IUrlHelper, IDomainObjectMetadataProvider, IStatus> actionEncoder;
            if (doEncode && _domainObjectActionMap.TryGetValue(odtDictionary.GetType(), out actionEncoder))
            {
                var links = new Dictionary<string, object>();
                // The links and their context go into scratch dictionaries first, so that only
                // links kept by the filter reach the response.
                var ctx = new Dictionary<string, object>();
                actionEncoder(odtDictionary, links, ctx, urlHelper, provider, status);

                // only add link if it is in the filter
                foreach (var pair in links)
                {
                    if (isReqPropEmpty || reqProps.Contains(pair.Key))
                    {
                        ret[pair.Key] = pair.Value;

                        object ctxValue;
                        if (ctx.TryGetValue(pair.Key, out ctxValue))
                        {
                            // The indexer is used here, so an action's context entry overrides a
                            // same-named entry in the top-level context.
                            contextForResult[pair.Key] = ctxValue;
                        }
                    }
                }
            }

            return FallibleOption.Some(ret);
        }

        /// <summary>
        /// This method determines whether any of the properties on the list are action (start with the $ symbol).
        /// </summary>
        /// <param name="reqProps">
        /// The required properties.
        /// </param>
        /// <returns></returns>
        private static bool AnyActionPropertyInList([NotNull] List<string> reqProps)
        {
            foreach (var reqProp in reqProps)
            {
                // An empty string in reqProps throws IndexOutOfRangeException here. A requested
                // name counts as an action when its first character is '$'.
                if (reqProp[0] == '$')
                {
                    return true;
                }
            }

            return false;
        }

        /// <param name="identifiable">
        /// The identifiable.
        /// </param>
        /// <param name="dict">
        /// The dictionary that stores all the response key-value pairs.
        /// </param>
        /// <param name="urlHelper">
        /// A helper for generating URLs.
        /// </param>
        /// <param name="domainObjectMetadataProvider">
        /// The domain Object Meta Data Provider.
        /// </param>
        /// <param name="status">
        /// The status handler.
        /// </param>
        // @signature private static void AddIdentifiable(INuIdentifiable identifiable, [NotNull] Dictionary<string, object> dict, [NotNull] IUrlHelper urlHelper, [NotNull] IDomainObjectMetadataProvider domainObjectMetadataProvider, [NotNull] IStatus status)
        private static void AddIdentifiable(INuIdentifiable identifiable, [NotNull] Dictionary<string, object> dict, [NotNull] IUrlHelper urlHelper, [NotNull] IDomainObjectMetadataProvider domainObjectMetadataProvider, [NotNull] IStatus status)
        {
            if (identifiable == null)
            {
                return;
            }

            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, identifiable.DurableId, domainObjectMetadataProvider, status);
            maybeId.ThrowIfFailed();

            // Add throws if dict already has "@id", so this must run at most once for each
            // dictionary.
            dict.Add("@id", maybeId.Value);
        }

        /// <summary>
        /// The add resource identifiable.
        /// </summary>
        /// <param name="identifiable">
        /// The identifiable.
        /// </param>
        /// <param name="dict">
        /// The dictionary.
        /// </param>
        // @signature private static void AddResourceIdentifiable(IResourceIdentifiable identifiable, [NotNull] Dictionary<string, object> dict)
        private static void AddResourceIdentifiable(IResourceIdentifiable identifiable, [NotNull] Dictionary<string, object> dict)
        {
            if (identifiable == null)
            {
                return;
            }

            // An object that is both INuIdentifiable and IResourceIdentifiable makes this second
            // "@id" Add throw.
            dict.Add("@id", identifiable.Id);
        }

        /// <summary>
        /// Gets DomainObject metadata for the first element of a collection.
        /// </summary>
        /// <param name="enumerable">
        /// An enumerable of objects, which all derive from <see cref="IOdtDictionary"/>
        /// </param>
        /// <param name="provider">
        /// The 'provider' of metadata (another handle to much of the model.)
        /// </param>
        /// <returns>
        /// metadata for one of the objects.
        /// </returns>
        // @signature private static IStrictOption<DomainObjectMetadata> GetMetaDataObjectFromList([NotNull] IEnumerable<IOdtDictionary> enumerable, [NotNull] IDomainObjectMetadataProvider provider)
        private static IStrictOption<DomainObjectMetadata> GetMetaDataObjectFromList([NotNull] IEnumerable<IOdtDictionary> enumerable, [NotNull] IDomainObjectMetadataProvider provider)
        {
            List<IOdtDictionary> list = enumerable.ToList();
            // An empty collection yields None; only the first element's type is looked up, on the
            // assumption that all elements share it.
            if (list.Count == 0)
            {
                return StrictOption.None<DomainObjectMetadata>();
            }

            string objtype = list.First().ObjectType;
            DomainObjectMetadata ret = provider.GetDomainObject(objtype);

            if (ret == null)
            {
                return StrictOption.None<DomainObjectMetadata>();
            }

            return StrictOption.Some(ret);
        }

        /// <summary>
        /// This method cycles through all the properties of an object and encodes them and
        /// adds the <param name="odtDictionary"> object to the supplied dictionary.
        /// </summary>
        /// <param name="odtDictionary">
        /// The object whose properties are encoded.
        /// </param>
        /// <param name="metadataObject">
        /// Metadata about the supplied object.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The param.
        /// </param>
        /// <param name="context">
        /// The param.
        /// </param>
        /// <param name="status">
        /// The param.
        /// </param>
        /// <param name="requiredProperties">
        /// The required Properties.
        /// </param>
        /// <param name="controllerExtensions">
        /// extensions for the controller.
        /// </param>
        /// <returns>
        /// The <see cref="Dictionary{TKey,TValue}"/>.
        /// </returns>
        [NotNull]
        private Dictionary<string, object> GetObjectProperties(
            [NotNull] IOdtDictionary odtDictionary, 
            [NotNull] DomainObjectMetadata metadataObject, 
            [NotNull] IUrlHelper urlHelper, 
            [NotNull] IDomainObjectMetadataProvider provider, 
            [NotNull] Dictionary<string, object> context, 
            [NotNull] IStatus status, 
            [NotNull] IControllerExtensions controllerExtensions,
            [CanBeNull] List<string> requiredProperties)
        {
            Preconditions.ArgumentNotNull(odtDictionary, "odtDictionary");
            Preconditions.ArgumentNotNull(metadataObject, "metadataObject");
            Preconditions.ArgumentNotNull(urlHelper, "urlHelper");
            Preconditions.ArgumentNotNull(provider, "provider");
            Preconditions.ArgumentNotNull(context, "context");
            Preconditions.ArgumentNotNull(status, "status");
            Preconditions.ArgumentNotNull(controllerExtensions, "controllerExtensions");

            var ret = new Dictionary<string, object>();

            // Add into the return type.
            var webApiValueAccessService = ServiceDirectory.GetService<IWebApiValueAccessService>();
            // When no deprecated-properties service is registered, a default
            // DeprecatedPropertiesService is used.
            var deprecatedPropertiesService = ServiceDirectory.GetService<IDeprecatedPropertiesService>()
                                              ?? new DeprecatedPropertiesService();

            ret.Add("@type", metadataObject.ClassMetaName);
            // These run before any property, so "@type" and "@id" always come first in the result.
            AddIdentifiable(odtDictionary as INuIdentifiable, ret, urlHelper, provider, status);
            AddResourceIdentifiable(odtDictionary as IResourceIdentifiable, ret);

            // Requested keys replace the object's own keys, so the blacklist does not apply to
            // them. Names that the metadata lacks, including "$" links and "@context", are skipped
            // below.
            var keys = requiredProperties != null && requiredProperties.Count > 0
                ? requiredProperties
                : this.GetOdtDictionaryKeys(odtDictionary, deprecatedPropertiesService);

            foreach (var currentKey in keys)
            {
                if (!metadataObject.HasProperty(currentKey))
                {
                    continue;
                }

                object propValue;
                // A key the object lacks is still encoded when it is deprecated; propValue then
                // stays null and takes the scalar path.
                if (!odtDictionary.TryGetValue(currentKey, out propValue)
                    && !deprecatedPropertiesService.IsPropertyDeprecated(
                        odtDictionary, 
                        currentKey))
                {
                    continue;
                }

                DomainObjectMetadataProperty prop = metadataObject.GetProperty(currentKey);
                // Complex properties register their context entry inside
                // GetValueForComplexProperty instead.
                if (!IsComplexProperty(prop))
                {
                    context.TryAdd(prop.Name, prop.GetPropertyId());
                }

                // Go through this special casing if we have a collection.
                var enumerable = propValue as IEnumerable<IOdtDictionary>;
                // Collections of domain objects are encoded element by element. An empty
                // collection adds no key at all, rather than [].
                if (enumerable != null)
                {
                    IList<IOdtDictionary> list = enumerable as IList<IOdtDictionary> ?? enumerable.ToList();
                    if (list.Any())
                    {
                        // Create an array of values, skipping elements without metadata
                        var values = new List<object>();
                        foreach (IOdtDictionary element in list)
                        {
                            var meta = provider.GetDomainObject(element.ObjectType);
                            // Elements whose type has no metadata are dropped, so the array can be
                            // shorter than the source list.
                            if (meta != null)
                            {
                                IStrictOption<object> maybeValue = this.GetValue(
                                    element, 
                                    prop, 
                                    urlHelper, 
                                    provider, 
                                    context, 
                                    meta, 
                                    status, 
                                    controllerExtensions);
                                // Each element is encoded with the parent property's metadata. An
                                // element encoded to None stays in the array as null.
                                values.Add(maybeValue.UnwrapOr(null));
                            }
                        }

                        ret.Add(currentKey, values);
                    }
                }
                else
                {
                    // Scalars are read through the value-access service rather than from
                    // propValue, so that service decides the value that is returned.
                    object value = webApiValueAccessService.GetValue(odtDictionary, currentKey);

                    IStrictOption<object> maybeValue = this.GetValue(
                        value,
                        prop, 
                        urlHelper, 
                        provider, 
                        context, 
                        metadataObject, 
                        status, 
                        controllerExtensions);

                    if (maybeValue.IsSome)
                    {
                        // TryAdd keeps the first value if a key appears twice in
                        // requiredProperties.
                        ret.TryAdd(currentKey, maybeValue.Value);
                    }
                }
            }

            return ret;
        }

        /// <param name="property">
        /// The complex property.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/> if a complex type.
        /// </returns>
        private static bool IsComplexProperty([NotNull] DomainObjectMetadataProperty property)
        {
            return property.Type == DomainObjectPropertyType.Composite
                   || property.Type == DomainObjectPropertyType.LazyComposite;
        }

        /// <param name="odtDictionary">
        /// An Object.
        /// </param>
        /// <param name="urlHelper">
        /// URL Helper.
        /// </param>
        /// <param name="type">
        /// The Object type.
        /// </param>
        /// <param name="dict">
        /// A dictionary.
        /// </param>
        /// <param name="domainObjectMetadataProvider">
        /// meta data provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <returns>
        /// The <see cref="Dictionary{TKey,TValue}"/>.
        /// </returns>
        [NotNull]
        private static IStrictOption<object> EncodeNuIdentifiable(
            [NotNull] IOdtDictionary odtDictionary, 
            [NotNull] IUrlHelper urlHelper,
            [NotNull] string type,
            [NotNull] Dictionary<string, object> dict, 
            [NotNull] IDomainObjectMetadataProvider domainObjectMetadataProvider, 
            [NotNull] IStatus status)
        {
            var identifiable = odtDictionary as INuIdentifiable;
            if (identifiable == null)
            {
                return StrictOption.None<object>();
            }

            DurableId durableId = identifiable.DurableId;
            // An empty durable id gives None, so the property is left out instead of linking to
            // nothing.
            if (durableId == DurableId.Empty)
            {
                return StrictOption.None<object>();
            }

            AddIdentifiable(identifiable, dict, urlHelper, domainObjectMetadataProvider, status);
            dict.Add("@type", type);
            return StrictOption.Apply(dict);
        }

        /// <summary>
        /// Converts an object into a JSON _primitive_.
        /// </summary>
        /// <param name="propValue">
        /// The prop value.
        /// </param>
        /// <param name="property">
        /// The Property.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="metadataObject">
        /// The metadata object.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="controllerExtensions">
        /// extensions for the controller.
        /// </param>
        /// <exception cref="HttpResponseException">in cases of error.</exception>
        /// <returns>
        /// The JSON object, or None if not present.
        /// </returns>
        private IStrictOption<object> GetValue(
            [CanBeNull] object propValue, 
            [NotNull] DomainObjectMetadataProperty property, 
            [NotNull] IUrlHelper urlHelper, 
            [NotNull] IDomainObjectMetadataProvider provider, 
            [NotNull] Dictionary<string, object> context, 
            [NotNull] DomainObjectMetadata metadataObject, 
            [NotNull] IStatus status,
            [NotNull] IControllerExtensions controllerExtensions)
        {
            Preconditions.ArgumentNotNull(property, "property");
            Preconditions.ArgumentNotNull(urlHelper, "urlHelper");
            Preconditions.ArgumentNotNull(provider, "provider");
            Preconditions.ArgumentNotNull(context, "context");
            Preconditions.ArgumentNotNull(metadataObject, "metadataObject");
            Preconditions.ArgumentNotNull(status, "status");
            Preconditions.ArgumentNotNull(controllerExtensions, "controllerExtensions");

            // If null then return an empty string
            if (propValue == null)
            {
                // A null value becomes "" for every property type, including numbers and complex
                // properties.
                return StrictOption.Some(string.Empty);
            }

            // Complex values are encoded separately
            if (IsComplexProperty(property))
            {
                return this.GetValueForComplexProperty(
                    propValue, 
                    property, 
                    urlHelper, 
                    provider, 
                    context, 
                    metadataObject, 
                    status, 
                    controllerExtensions);
            }

            if (property.Type == DomainObjectPropertyType.String)
            {
                return GetValueForString(propValue);
            }

            if (property.Type == DomainObjectPropertyType.DateTime)
            {
                return GetValueForDateTime(propValue);
            }

            if (propValue is double)
            {
                return GetValueForDouble(propValue);
            }

            return StrictOption.Some(propValue);
        }

        /// <summary>
        /// The get value for double.
        /// </summary>
        /// <param name="propValue">
        /// The prop value.
        /// </param>
        /// <returns>
        /// The <see cref="IStrictOption"/>.
        /// </returns>
        private static IStrictOption<object> GetValueForDouble([NotNull] object propValue)
        {
            return StrictOption.Some<object>(propValue);
        }

        /// <summary>
        /// The get value for string.
        /// </summary>
        /// <param name="propValue">
        /// The prop value.
        /// </param>
        /// <returns>
        /// The <see cref="IStrictOption"/>.
        /// </returns>
        private static IStrictOption<object> GetValueForString([NotNull] object propValue)
        {
            // If the value is an enum, then return the string value for this so it is displayed correctly
            if (propValue is Enum)
            {
                // An enum value in a string property returns its name, for example an enum member
                // named Oil becomes "Oil".
                string str = propValue.ToString();
                return StrictOption.Some<string>(str);
            }

            // In some cases the value is returned as a string.
            // In case the string is empty, we want the string to appear as an empty string (and not null)
            var stringValue = propValue as string;
            // A non-string, non-enum value also becomes "" here, because the cast yields null.
            if (string.IsNullOrEmpty(stringValue))
            {
                return StrictOption.Some(string.Empty);
            }

            return StrictOption.Some(stringValue);
        }

        /// <summary>
        /// The get value for date time.
        /// </summary>
        /// <param name="propValue">
        /// The prop value.
        /// </param>
        /// <returns>
        /// The <see cref="IStrictOption"/>.
        /// </returns>
        private static IStrictOption<object> GetValueForDateTime([NotNull] object propValue)
        {
            if (!(propValue is DateTime))
            {
                return StrictOption.Some(propValue);
            }

            // The "o" round-trip format keeps the Kind, for example "2000-01-02T03:04:05.0000000Z"
            // for a UTC value.
            return StrictOption.Some<string>(((DateTime)propValue).ToString("o"));
        }

        /// <summary>
        /// The get value for complex property.
        /// </summary>
        /// <param name="propValue">
        /// The prop value.
        /// </param>
        /// <param name="property">
        /// The property.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="metadataObject">
        /// The metadata object.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="controllerExtensions">
        /// extensions for the controller.
        /// </param>
        /// <returns>
        /// The <see cref="IStrictOption"/>.
        /// </returns>
        private IStrictOption<object> GetValueForComplexProperty(
            [NotNull] object propValue, 
            [NotNull] DomainObjectMetadataProperty property, 
            [NotNull] IUrlHelper urlHelper, 
            [NotNull] IDomainObjectMetadataProvider provider, 
            [NotNull] Dictionary<string, object> context, 
            [NotNull] DomainObjectMetadata metadataObject, 
            [NotNull] IStatus status,
            [NotNull] IControllerExtensions controllerExtensions)
        {
            // The following won't capture all DurableIds in a DurableIdChangelogs.
            if (propValue is DurableId)
            {
                // Only a DurableId that is the direct value is turned into a link; ids nested
                // inside other values are returned as they are.
                return GetDurableIdValue(propValue as DurableId, property, urlHelper, context, provider, status, controllerExtensions);
            }

            // if this is not an IOdtDictionary, return the value as it is
            var odtDictionary = propValue as IOdtDictionary;
            if (odtDictionary == null)
            {
                context.TryAdd(property.Name, property.GetPropertyId());
                return StrictOption.Some(propValue);
            }

            // if this is an INuIdentifiable, encode it as a reference
            if (odtDictionary is INuIdentifiable)
            {
                context.TryAdd(property.Name, property.GetPropertyId());

                INuIdentifiable nuIdentifiable = (odtDictionary as INuIdentifiable);
                // An empty id omits the property.
                if (nuIdentifiable.DurableId.IsEmpty)
                {
                    return StrictOption.None<object>();
                }

                IStrictOption<DomainObjectMetadata> classMetaData = GetMetaDataObjectFromList(
                    new IOdtDictionary[] { odtDictionary }, 
                    provider);

                if (classMetaData.IsNone)
                {
                    return StrictOption.None<object>();
                }

                return EncodeNuIdentifiable(
                    odtDictionary,
                    urlHelper,
                    classMetaData.Value.ClassMetaName,
                    new Dictionary<string, object>(), 
                    provider,
                    status);
            }

            if (property.Type == DomainObjectPropertyType.Composite)
            {
                var ret = new Dictionary<string, object>();
                DomainObjectMetadata valueMetadata = provider.GetDomainObject(odtDictionary.ObjectType);
                if (valueMetadata == null)
                {
                    return StrictOption.None<object>();
                }

                ret.Add("@type", valueMetadata.ClassMetaName);
                AddResourceIdentifiable(odtDictionary as IResourceIdentifiable, ret);
                context.TryAdd(property.Name, property.GetPropertyId());

                // Variables and results reuse the same model objects. Dynamic variable resources
                // are encoded with the full VariableResource metadata so their properties are returned too.
                if (!valueMetadata.ClassMetaName.Contains("VariableResource"))
                {
                    return StrictOption.Some(ret);
                }

                var metadataObject2 = provider.GetDomainObject(typeof(VariableResource).FullName);

                object value;
                if (!ret.TryGetValue("@id", out value) || !value.ToString().StartsWith("Dynamic"))
                {
                    return StrictOption.Some(ret);
                }

                // Dynamic variables are encoded in full against the VariableResource metadata. The
                // short dictionary built above is dropped, and "@type" becomes the
                // VariableResource class name.
                var metadataProps = this.GetObjectProperties(
                    odtDictionary, 
                    metadataObject2, 
                    urlHelper, 
                    provider, 
                    context, 
                    status, 
                    controllerExtensions,
                    null);

                return StrictOption.Apply(metadataProps);
            }

            // Lazy composites are encoded in full, with metadata for the value's own type when
            // the provider knows it, and the parent's metadataObject otherwise.
            context.TryAdd(property.Name, property.GetPropertyId());
            metadataObject = provider.GetDomainObject(odtDictionary.ObjectType) ?? metadataObject;

            // A null requiredProperties returns every property. Nesting recurses, so cyclic object
            // graphs would not terminate.
            var odtDictProperties = this.GetObjectProperties(
                odtDictionary, 
                metadataObject, 
                urlHelper, 
                provider, 
                context, 
                status, 
                controllerExtensions,
                null);
            return StrictOption.Apply(odtDictProperties);
        }

        /// <summary>
        /// The populate context for non odt dictionary.
        /// </summary>
        /// <param name="propValue">
        /// The prop value.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        private static void PopulateContextForNonOdtDictionary([NotNull] object propValue, [NotNull] Dictionary<string, object> context)
        {
            var list = propValue as IEnumerable<object>;
            if (list != null)
            {
                foreach (var element in list)
                {
                    // Elements that are not string-keyed dictionaries are skipped, because the
                    // cast yields null.
                    PopulateContextFromDictionary(context, element as Dictionary<string, object>);
                }
            }
            else
            {
                PopulateContextFromDictionary(context, propValue as Dictionary<string, object>);
            }
        }

        /// <summary>
        /// The populate context from dictionary.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="dict">
        /// The dict.
        /// </param>
        private static void PopulateContextFromDictionary(Dictionary<string, object> context, Dictionary<string, object> dict)
        {
            if (dict == null)
            {
                return;
            }

            // Each key apart from @id and @type maps to "stingray:/" + key; existing context
            // entries are kept.
            foreach (var kvp in dict.Where(kvp => kvp.Key != "@id" && kvp.Key != "@type"))
            {
                context.TryAdd(kvp.Key, "stingray:/" + kvp.Key);
            }
        }

        /// <summary>
        /// The get durable id value.
        /// </summary>
        /// <param name="propValue">
        /// The prop value.
        /// </param>
        /// <param name="property">
        /// The property.
        /// </param>
        /// <param name="urlHelper">
        /// The url helper.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="domainObjectMetadataProvider">
        /// The domain object metadata provider.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="controllerExtensions">
        /// The controller extensions.
        /// </param>
        /// <returns>
        /// The <see cref="IStrictOption"/>.
        /// </returns>
        private static IStrictOption<object> GetDurableIdValue(
            [NotNull] DurableId propValue, 
            [NotNull] DomainObjectMetadataProperty property, 
            [NotNull] IUrlHelper urlHelper, 
            [NotNull] Dictionary<string, object> context, 
            [NotNull] IDomainObjectMetadataProvider domainObjectMetadataProvider, 
            [NotNull] IStatus status,
            [NotNull] IControllerExtensions controllerExtensions)
        {
            context.TryAdd(property.Name, property.GetPropertyId());

            IFallibleOption<string> maybeId = IdentityEncoder.Encode(urlHelper, propValue, domainObjectMetadataProvider, status);
            // A failed id encoding only drops this property and does not throw, unlike the link
            // helpers.
            if (maybeId.IsNone)
            {
                return StrictOption.None<object>();
            }

            var item = new Dictionary<string, object> { { "@id", maybeId.Value } };

            IStrictOption<DomainObjectMetadata> metadata = domainObjectMetadataProvider.GetDomainObject(propValue);
            // "@type" is added only when metadata for the id is found; otherwise the reference
            // carries just "@id".
            if (metadata.IsSome)
            {
                item.Add("@type", metadata.Value.ClassMetaName);
            }

            return StrictOption.Apply(item);
        }
    }
}
