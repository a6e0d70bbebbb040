/*
 * Answers an operation-creation request with a redirect. The constructor sets the status to 303
 * See Other and sets a relative Location equal to the given id. MetaData lazily builds and caches
 * a single POST operation, which takes the operation factory request as input and reports the
 * Operation type as its result.
 */
using System;
using System.Net;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    public class OperationFactoryResource : ResourceBase
    {
        #region constructor
        #region query strings
        private const string ClassName = "OperationFactory";
        private const string QueryString = "id={id}";
        #endregion

        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// The id is used as the Location unchanged. The Uri constructor throws if the id is null
        /// or is not a valid relative URI.
        /// </summary>
        public OperationFactoryResource(string id)
        {
            Code = HttpStatusCode.SeeOther;
            HeaderLocation = new Uri(id, UriKind.Relative);
        }

        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                    return _metaData;

                // The result type is built from "Operation", not from ClassName.
                var operations = new[] { 
                    new SupportedOperationMetadata (ClassName, "Post simulation study operation",
                        SupportedOperationMetadata.OperationType.POST,
                        DomainObjectMetadata.BuildClassName("Operation"), 
                        GetUri(ClassName, QueryString))
                    {
                        InputType = OperationFactoryRequestResource.MetaData.ClassMetaName

                    }
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(OperationFactoryResource).FullName, operations)
                {
                    Description = "Operation factory."
                };
                return _metaData;
            }
        }

        #endregion
    }

}
