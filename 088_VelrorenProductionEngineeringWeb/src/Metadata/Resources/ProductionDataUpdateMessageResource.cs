/*
 * Represents a production data update message made of a message type and its text. The constructor
 * stores both strings. MetaData lazily builds and caches a description with one GET operation
 * addressed by id, a MessageType property marked as an enum of ProductionDataMessageTypes, and a
 * string Message property.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;


namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Production data update message.
    /// </summary>
    public class ProductionDataUpdateMessageResource : ResourceBase
    {
        #region constructor

        private static DomainObjectMetadata _metaData;


        private const string ClassName = "ProductionDataUpdateMessage";


        private const string MessageType = "MessageType";
        private const string Message = "Message";
        
        private const string QueryString = "id={id}";


        /// <summary>
        /// The type arrives as a plain string and is not checked here against
        /// ProductionDataMessageTypes; the enum appears only in the published schema.
        /// </summary>
        public ProductionDataUpdateMessageResource(string type, string msg)
        {
            Add(MessageType, type);
            Add(Message, msg);
        }
            

        #endregion


        public static DomainObjectMetadata MetaData
        {
            get
            {
                // The first read builds the description, and later reads get the stored one.
                if (_metaData != null)
                    return _metaData;

                // The operation text and description match the update log resource; the two differ
                // only in class name and properties.
                var operations = new[] { 
                    new SupportedOperationMetadata (ClassName, "ReturnMessage operations", SupportedOperationMetadata.OperationType.GET,
                        DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(ProductionDataUpdateMessageResource).FullName, operations)
                {
                    Description = "Return Message Resource"
                };



                // Published as a String but flagged as an enum, with EnumType naming
                // ProductionDataMessageTypes by its full type name.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = MessageType,
                    IsEnum = true,
                    EnumType = typeof(ProductionDataMessageTypes).FullName,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.String,
                    Description = "Type of the return message."
                }, "");


                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Message,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.String,
                    Description = "Return message."
                }, "");




                return _metaData;
            }
        }
    }
}
