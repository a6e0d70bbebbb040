/*
 * Answers a simulation request with 202 Accepted. The body holds a message and a progress entry,
 * and the Location header points at the same results address. Both addresses come from
 * GetSimulationResultsId, which joins the AccessSimulation link to the case id. The static
 * MetaData, built on first read and cached, describes the message, progress and warnings
 * properties. It also declares a POST whose input is SimulateRequestResource's class.
 */
#region

using System;
using System.Collections.Generic;
using System.Net;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

#endregion

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Simulate Resource.
    /// </summary>
    public class SimulateResponseResource : ResourceBase
    {
        #region Constants

        private const string Message = "Message";

        private const string Progress = "Progress";

        private const string ClassName = "Simulate";

        public const string Simulate = "$Simulate";

        private const string QueryString = "operation=Node?id={id}";

        #endregion

        #region Static Fields

        private static DomainObjectMetadata _metaData;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulateResponseResource" /> class. 
        ///</summary>
        /// <param name="id">
        /// The id of the Case that was simulated. 
        /// </param>
        /// <param name="message">
        /// Message about the simulation 
        /// </param>
        /// <param name="urlHelper">
        /// The url helper 
        /// </param>
        public SimulateResponseResource(string id, string message, IUrlHelper urlHelper)
        {
            this.Add(Message, message);
            // Progress is a two-entry map. Its @id is the results address and its @type is
            // AccessSimulationResource's class name, so the body names both where the results are
            // and what kind of resource they are.
            this.Add(
                Progress, 
                new Dictionary<string, object>
                    {
                        { "@id", GetSimulationResultsId(urlHelper, id) }, 
                        { "@type", AccessSimulationResource.MetaData.ClassMetaName }
                    });

            // The address is built a second time for the header. With link L and id 42, both calls
            // give L?id=42, so the body and the header agree as long as ToRelativeLink returns the
            // same link each time.
            var tmp = GetSimulationResultsId(urlHelper, id);
            // With UriKind.Relative, the Uri constructor throws UriFormatException when the string
            // is an absolute URI, so ToRelativeLink must yield a relative path here.
            var result = new Uri(tmp, UriKind.Relative);
            HeaderLocation = result;

            // 202 in HTTP means the request was accepted for processing but not completed. It
            // replaces whatever status the base held before.
            Code = HttpStatusCode.Accepted;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Meta data for the <see cref="SimulateResponseResource"/> .
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                var operations = new[] { 
                    new SupportedOperationMetadata(
                        ClassName,
                        "Gets the simulation status",
                        SupportedOperationMetadata.OperationType.POST,
                        DomainObjectMetadata.BuildClassName(ClassName), 
                        GetUri(ClassName, QueryString)) { InputType = SimulateRequestResource.MetaData.ClassMetaName } 
                };

                _metaData = new DomainObjectMetadata(
                    ClassName, 
                    typeof(SimulateResponseResource).FullName, 
                    operations)
                                {
                                    Description = @"Run a simulation "
                                };


                // Message is declared as a string, matching the message argument the constructor
                // adds under this key.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                                {
                                    Name = Message, 
                                    Type = DomainObjectPropertyType.@string, 
                                    Description = "The status of the simulation.", 
                                    ParentName = ClassName
                                });
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                                {
                                    Name = Progress, 
                                    Type = DomainObjectPropertyType.reference, 
                                    Target = "ModelItem", 
                                    Description = "the id and type of the results.", 
                                    ParentName = ClassName
                                });
                _metaData.AddProperty(
                   new DomainObjectMetadataProperty
                       {
                           Name = Warnings,
                           Type = DomainObjectPropertyType.listObject,
                           CustomType = "http://www.w3.org/2001/XMLSchema#string",
                           Description = "Simulation status warnings.",
                           ParentName = _metaData.Name
                       });
                return _metaData;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Formats the link, the literal key id and the given id as {0}?{1}={2}; for link L and id
        /// abc the result is L?id=abc. A null or empty link is not checked here.
        /// </summary>
        private static string GetSimulationResultsId(IUrlHelper urlHelper, string id)
        {
            var link = urlHelper.ToRelativeLink("AccessSimulation");

            return string.Format("{0}?{1}={2}", link, "id", id);
        }

        #endregion
    }
}
