/*
 * Describes the result of a node search. The constructor puts any sequence of objects under a
 * single members key with an OK status. The static MetaData property builds the schema description
 * of that shape on its first read and caches it. The description lists a GET and a POST on the
 * same URI, the members list typed by NodeBaseClassResource's metadata, and a warnings list of
 * strings.
 */
#region

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

#endregion

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Search for Nodes.
    /// </summary>
    public class SearchResource : ResourceBase
    {
        private const string ClassName = "Search";

        private const string Member = "members";

        /// <summary>
        /// Null until the first read of MetaData; after that, each read returns this instance. It
        /// is protected, so derived classes can reach it.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        #region Constructors and Destructors

        /// <summary>
        /// Search resource 
        /// </summary>
        /// <param name="objects"> The objects. </param>
        public SearchResource(IEnumerable<object> objects)
        {
            Code = HttpStatusCode.OK;
            // The key matches the property declared in MetaData under Member, so the payload and
            // its description name the list the same way.
            Add(Member, objects);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// MetaData for the <see cref="SearchResource"/>.
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // Both operations share the class name, return class and URI and differ only by
                // verb. Only the POST declares an input type, taken from SearchRequestResource's
                // ClassMetaName, and that read builds that class's metadata as a side effect.
                var operations = new[]
                                     {
                                         new SupportedOperationMetadata(
                                             ClassName,
                                             "Get all nodes.",
                                             SupportedOperationMetadata.OperationType.GET,
                                             DomainObjectMetadata.BuildClassName(ClassName),
                                             GetUri(ClassName)),
                                         new SupportedOperationMetadata(
                                             ClassName,
                                             "Get a list of nodes matching the criteria.",
                                             SupportedOperationMetadata.OperationType.POST,
                                             DomainObjectMetadata.BuildClassName(ClassName),
                                             GetUri(ClassName))
                                             {
                                                 InputType =
                                                     SearchRequestResource.MetaData.ClassMetaName
                                             }
                                     };

                // _metaData is assigned before the properties are added. A read of MetaData made
                // while the AddProperty calls run therefore returns this instance as built so far,
                // instead of building a new one.
                _metaData = new DomainObjectMetadata(ClassName, typeof(SearchResource).FullName, operations)
                                {
                                    Description = "Search."
                                };


                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Member,
                        Type = DomainObjectPropertyType.listObject,
                        CustomType = NodeBaseClassResource.MetaData.ClassMetaName,
                        Target = typeof(SearchResource).Name,
                        Description = "list of objects.",
                        ParentName = ClassName
                    });

                // Warnings is an inherited name, not a constant of this class. Its item type is
                // the XML Schema string type, and ParentName comes from the built object's Name
                // rather than ClassName.
                _metaData.AddProperty(
                new DomainObjectMetadataProperty
                    {
                    Name = Warnings, 
                    Type = DomainObjectPropertyType.listObject, 
                    CustomType = "http://www.w3.org/2001/XMLSchema#string", 
                    Description = "Node list warnings.", 
                    ParentName = _metaData.Name
                });


                return _metaData;
            }
        }

        #endregion
    }
}
