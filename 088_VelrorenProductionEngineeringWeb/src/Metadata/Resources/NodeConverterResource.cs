/*
 * Answers a node conversion request with a redirect instead of a body. The constructor checks both
 * arguments for null, sets the status to 303 See Other and sets a relative Location built from the
 * id and the target type. MetaData lazily builds and caches a description with a single POST
 * operation. That operation takes an empty request, and its URI carries the From and ToType query
 * placeholders.
 */
using System;
using System.Net;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Resource for node conversion to supply, wellhead, and sink
    /// </summary>
    public class NodeConverterResource : ResourceBase
    {
        #region constructor

        private const string QueryString = "From={id}&ToType={toType}";

        private const string ClassName = "NodeConverter";

        /// <summary>
        /// Resource for Convert to Wellhead operation
        /// </summary>
        public const string ConvertToWellhead = "$ConvertToWellHead";

        /// <summary>
        /// Resource for Convert to Source operation
        /// </summary>
        public const string ConvertToSource = "$ConvertToSource";

        /// <summary>
        /// Resource for Convert to Sink
        /// </summary>
        public const string ConvertToSink = "$ConvertToSink";





        #endregion

        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// For id "n1" and toType "Sink" the Location is the relative URI "n1&amp;Sink". The two
        /// values are joined with a single ampersand and carry no parameter names.
        /// </summary>
        public NodeConverterResource(string id, string toType)
        {
            // Both arguments are checked for null before the status and location are set.
            Preconditions.ArgumentNotNull(id, "id");
            Preconditions.ArgumentNotNull(toType, "toType");
            // See Other tells the client to fetch the result from the Location header rather than
            // read this response.
            Code = HttpStatusCode.SeeOther;
            HeaderLocation = new Uri(id + "&" + toType, UriKind.Relative);
        }


        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                    return _metaData;

                // Only one operation is listed; the conversion target is chosen by the ToType
                // value, not by separate operations.
                var operations = new[] { 
                    new SupportedOperationMetadata (ClassName, "Converts a Junction to a Source, a Wellhead or a Sink",
                        SupportedOperationMetadata.OperationType.POST,
                        DomainObjectMetadata.BuildClassName(ClassName), 
                        GetUri(ClassName, QueryString))
                    {
                        InputType = EmptyRequestResource.MetaData.ClassMetaName
                    }
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(NodeConverterResource).FullName, operations)
                {
                    Description = "Converts a Junction to a Source, a Wellhead or a Sink"
                };
                return _metaData;
            }
        }

    }
}
