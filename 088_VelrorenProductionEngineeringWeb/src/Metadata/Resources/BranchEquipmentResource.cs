/*
 * Describes one piece of equipment on a branch as a json resource and publishes the metadata for
 * that shape. The constructor adds a link to the equipment, its name and, when the index is
 * non-negative, its index. MetaData lazily builds one shared description with a GET operation and
 * matching Name, Index and Equipment properties.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Class defining the json for branch equipment.
    /// </summary>
    public class BranchEquipmentResource : ResourceBase
    {
        /// <summary>
        /// Static and protected, so one description is shared by all instances and visible to
        /// subclasses; the getter fills it on first use.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        private const string ClassName = "BranchEquipment";
        private const string Name = "Name";
        /// <summary>
        /// The constant is named EquipmentId but its value is Equipment, which is both the json key
        /// and the Target of the link property.
        /// </summary>
        private const string EquipmentId = "Equipment";
        private const string Index = "Index";
        private const string QueryString = "id={id}";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="identifiable">equipment</param>
        /// <param name="name">how the equipment is described</param>
        /// <param name="index">index of the equipment (if not -1)</param>
        public BranchEquipmentResource(INuIdentifiable identifiable, string name, int index)
        {
            Add(EquipmentId, identifiable);
            Add(Name, name);

            // A negative index means no index: with index -1 the resource carries only Equipment
            // and Name, while index 0 or 2 adds an Index entry.
            if (index >= 0)
            {
                Add(Index, index);
            }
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
                    new SupportedOperationMetadata(ClassName, "Branch equipment operations", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                 };
                _metaData = new DomainObjectMetadata(ClassName, typeof(BranchEquipmentResource).FullName, supportedOperations)
                {
                    Description = "Branch equipment Resource"
                };

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Name,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.String,
                        Target = typeof(BranchEquipmentResource).Name,
                        Description = "Name of the equipment."
                    }, string.Empty);

                // Index is always listed in the metadata even though instances carry it only for
                // non-negative indices, so it is effectively optional.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Index,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.Integer,
                        Target = typeof(BranchEquipmentResource).Name,
                        Description = "Index of the equipment."
                    }, string.Empty);

                // Declared as a link whose target is Equipment, matching the identifiable value
                // the constructor adds under the same key.
                _metaData.AddProperty(
                   new DomainObjectMetadataProperty
                   {
                       Name = EquipmentId,
                       ParentName = ClassName,
                       Type = DomainObjectPropertyType.Link,
                       Target = EquipmentId,
                       Description = "Id of the equipment."
                   }, string.Empty);

                return _metaData;
            }
        }
    }
}
