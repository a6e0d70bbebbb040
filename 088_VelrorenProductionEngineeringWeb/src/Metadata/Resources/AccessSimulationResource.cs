/*
 * Builds the response for an access simulation status request and describes that response as
 * schema metadata. The constructor adds named entries through the base Add method. When a header
 * is needed, it switches the status to 303 See Other and adds a Results link, which also becomes
 * the Location header. Otherwise it returns 200 with only the message and the simulation messages.
 * MetaData lazily builds one shared description whose property names reuse the constructor's
 * constants and which refers to the SimulationMessageResource and SimulationResultsResource
 * metadata.
 */
using System;
using System.Collections.Generic;
using System.Net;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Class defining the json for access simulation requests
    /// </summary>
    public class AccessSimulationResource : ResourceBase
    {
        /// <summary>
        /// These are the keys the constructor adds values under, and MetaData reuses the same
        /// constants as property names, so renaming one changes both the response and its described
        /// schema.
        /// </summary>
        private const string Message = "Message";
        private const string Results = "Results";        
        private const string ClassName = "AccessSimulation";
        private const string SimulationMessages = "SimulationMessages";        
        /// <summary>
        /// Template passed to GetUri for the GET operation, with {id} standing for the simulation
        /// id.
        /// </summary>
        private const string QueryString = "id={id}"; 

        /// <summary>
        /// Shared by every instance and filled once by the MetaData getter, so later reads return
        /// the same object.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"> Id of the simulation</param>
        /// <param name="message"> Message to be shown</param>
        /// <param name="needsHeader"> True or false if the response needs to have the resource header</param>
        /// <param name="urlHelper">the url helper</param>
        /// <param name="simulationMessages"> simulation messages </param>
        public AccessSimulationResource(string id, string message, bool needsHeader, IUrlHelper urlHelper, IEnumerable<SimulationMessageResource> simulationMessages)
        {
            // Starts as 200 OK, and only the header branch below switches it to 303 See Other.
            Code = HttpStatusCode.OK;
            // Must be assigned before GetHeaderLocation runs at the end, because that method reads
            // this property, not the argument.
            NeedsHeader = needsHeader;
            Add(Message, message);
            if (needsHeader)
            {
                Code = HttpStatusCode.SeeOther;
                // Results holds the same relative link that becomes the Location header, plus the
                // results metadata class name, so the client knows the target type.
                Add(Results, new Dictionary<string, object>()
                {
                    {"Id", GetSimulationResultsId(urlHelper, id)},
                    {"Type", SimulationResultsResource.MetaData.ClassMetaName}
                });
            }
            Add(SimulationMessages, simulationMessages);

            // For example, if ToRelativeLink returns /SimulationResults and id is 7, the location
            // is /SimulationResults?id=7; without a header it stays null.
            HeaderLocation = GetHeaderLocation(urlHelper, id);
        }

        /// <summary>
        /// Get the meta data description of the resource.
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                var supportedOperations = new[]
                 {
                    new SupportedOperationMetadata(ClassName, "Gets the simulation status", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                 };
                _metaData = new DomainObjectMetadata(ClassName, typeof(AccessSimulationResource).FullName, supportedOperations)
                {
                    Description = "Get the status of a simulation "
                };

                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = AccessSimulationResource.Message, Type = DomainObjectPropertyType.String, Description = "The status of the simulation.", ParentName = ClassName }, string.Empty);
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Results, Type = DomainObjectPropertyType.String, Description = "the id and type of the results.", ParentName = ClassName }, string.Empty);
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty()
                    {
                        Name = SimulationMessages,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.Object,
                        CustomType = SimulationMessageResource.MetaData.ClassMetaName, 
                        Target = typeof(SimulationMessageResource).Name, 
                        Description = "Simulation messages."
                    }, string.Empty);

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty()
                    {
                        Name = Warnings,
                        Type = DomainObjectPropertyType.Object,
                        CustomType = "http://www.w3.org/2001/XMLSchema#string",
                        Description = "Simulation warnings.",
                        ParentName = _metaData.Name
                    }, string.Empty);

                return _metaData;
            }
        }

        /// <summary>
        /// Gets the header location
        /// </summary>
        /// <param name="urlHelper">The url helper</param>
        /// <param name="id">The id</param>
        /// <returns>the header location</returns>
        public Uri GetHeaderLocation(IUrlHelper urlHelper, string id)
        {
            // Returns null instead of a link when no header is wanted, so callers must accept a
            // null Uri.
            if (!NeedsHeader) { return null; }

            var resultsId = GetSimulationResultsId(urlHelper, id);
            // UriKind.Relative makes the Uri constructor throw UriFormatException if the built
            // link is absolute, so ToRelativeLink must yield a relative path.
            var headerLocation = new Uri(resultsId, UriKind.Relative);
            return headerLocation;
        }

        [NotNull]
        private static string GetSimulationResultsId([NotNull]IUrlHelper urlHelper, [NotNull]string id)
        {
            var link = urlHelper.ToRelativeLink("SimulationResults", null);
            var link1 = string.Format("{0}?{1}={2}", link, "id", id);
            return link1;
        }

        public bool NeedsHeader { get; set; }
    }
}
