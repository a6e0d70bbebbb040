/*
 * Carries an optimizer request message in two string forms, plus the durable id of the operation
 * it belongs to. The constructor stores both strings and the operation id in the payload. It also
 * exposes the id through DurableId, as IDurableIdProvider requires. MetaData lazily builds and
 * caches one POST operation with a versioned result type, sets a fixed ApiId and declares string
 * properties for the two message forms.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Optimizer request message resource.
    /// </summary>
    public class OptimizerRequestMessageResource : ResourceBase, IDurableIdProvider
    {
        #region constructor
        private const string RequestMessage = "RequestMessage";

        private const string RequestMessageX64 = "RequestMessageX64";


        private const string Version = "_2019.2";

        private const string QueryString = "operation=Node?id={id}";
        private const string ClassName = "OptimizerRequestMessage";

        /// <summary>
        /// Optimizer data
        /// </summary>
        public const string OptimizerRequestMessage = "$OptimizerRequestMessage";

       
        /// <summary>
        /// Operation attribute
        /// </summary>
        public const string Operation = "$Operation";

        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// Both message strings are stored as given; no conversion between the two forms happens
        /// here.
        /// </summary>
        public OptimizerRequestMessageResource(string requestMessageString, 
            string requestMessageStringX64, DurableId op)
        {
            Add(RequestMessage, requestMessageString);
            Add(RequestMessageX64, requestMessageStringX64);
            // The id is kept twice: once in the payload under $Operation and once on the DurableId
            // property.
            Add(Operation, op);
            DurableId = op;
        }

        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                    return _metaData;

                // The result type uses the two-argument BuildClassName with Version, and the URI
                // carries QueryString.
                var operations = new[] { new SupportedOperationMetadata(ClassName, "Gets the network optimization request message",
                        SupportedOperationMetadata.OperationType.POST, BuildClassName(ClassName, Version),
                        GetUri(ClassName, QueryString))
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(OptimizerRequestMessageResource).FullName, operations)
                {
                    Description = "Payload for returning request message and related metadata."
                };
                // Set after construction, as a literal made of ClassName and the Version text; it
                // does not follow changes to those constants.
                _metaData.ApiId = "OptimizerRequestMessage_2019.2";

                // ParentName reads _metaData.Name, so this call must run after _metaData is
                // assigned.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = RequestMessage,
                    Type = DomainObjectPropertyType.String,
                    Description = "request message for the simulation.",
                    ParentName = _metaData.Name
                }, "");



                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = RequestMessageX64,
                    Type = DomainObjectPropertyType.String,
                    Description = "request message in string x64 for the simulation.",
                    ParentName = _metaData.Name
                }, "");


                return _metaData;
            }
        }

        #endregion

        public DurableId DurableId { get; private set; }
    }
}
