/*
 * Represents one entry of a production data update log: the path of a property that was updated
 * and a message about it. The constructor stores both strings under PropertyPath and Message. On
 * first read, MetaData builds a description with one GET operation addressed by id and two string
 * properties with the same names, then caches it in a static field.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Production data update log entry.
    /// </summary>
    public class ProductionDataUpdateLogResource : ResourceBase
    {
        #region constructor

        private static DomainObjectMetadata _metaData;


        private const string ClassName = "ProductionDataUpdateLog";


        private const string PropertyPath = "PropertyPath";
        private const string Message = "Message";
        
        private const string QueryString = "id={id}";


        /// <summary>
        /// Both values are added as given; no check for null or empty strings is made here.
        /// </summary>
        public ProductionDataUpdateLogResource(string propertyPath, string msg)
        {
            Add(PropertyPath, propertyPath);
            Add(Message, msg);
        }
            

        #endregion


        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                    return _metaData;

                // The result type is this class's own built name, and the URI addresses one entry
                // through the id={id} query.
                var operations = new[] { 
                    new SupportedOperationMetadata (ClassName, "ReturnMessage operations", SupportedOperationMetadata.OperationType.GET,
                        DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(ProductionDataUpdateLogResource).FullName, operations)
                {
                    Description = "Return Message Resource"
                };

                // Free-text property path published as a plain string with no enum constraint.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = PropertyPath,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.String,
                    Description = "Path to the property being updated."
                }, "");
                // Declared as a plain string, unlike the update message resource, which pairs its
                // Message text with an enum-flagged MessageType.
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
