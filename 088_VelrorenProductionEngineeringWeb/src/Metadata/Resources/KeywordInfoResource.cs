/*
 * Describes one record that links an integer UID to an engine keyword, its label, a branch name
 * and the durable ID of the involved entity. The constructor stores the five values under the same
 * key constants that MetaData declares as properties, so renaming a constant keeps both sides in
 * step. MetaData builds the schema once, with no supported operations, and returns the cached
 * instance on every later read.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    using System;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

    /// <summary>
    /// This resource presents a mapping between an engine keyword and a corresponding UID and an involved entity.
    /// </summary>
    public class KeywordInfoResource : ResourceBase
    {
        /// <summary>
        /// Taken from the type name, so the schema name is the full class name including its
        /// Resource suffix, and renaming the class renames the schema entry.
        /// </summary>
        private static readonly string ClassName = typeof(KeywordInfoResource).Name;

        /// <summary>
        /// Filled on the first MetaData read; null before that.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        private const string Uid = "Uid";

        private const string EngineKeyword = "EngineKeyword";

        private const string EngineLabel = "EngineLabel";

        private const string BranchName = "BranchName";

        private const string InvolvedEntity = "InvolvedEntity";

        /// <summary>
        /// Gets metadata for the KeywordInfo resource.
        /// </summary>
        /// <value>
        /// The metadata.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            // The first read constructs the schema, and later reads return the cached field
            // straight away.
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // No operations are declared, so the schema lists no request for this type by
                // itself; KeywordsResource uses it as the item type of its KeywordInfo array.
                _metaData = new DomainObjectMetadata(ClassName, typeof(KeywordInfoResource).FullName, Enumerable.Empty<SupportedOperationMetadata>())
                            {
                                Description =
                                    string.Format("An individual record that establishes the relationship between one engine keyword, the UID of the equipment, and the Web API identity of the corresponding domain object.")
                            };

                // Add Uid.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = Uid,
                            Type = DomainObjectPropertyType.Integer,
                            Description = "Unique identifier",
                            ParentName = _metaData.Name
                        });

                // Add Engine keyword.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = EngineKeyword,
                            Type = DomainObjectPropertyType.String,
                            Description = "Simulation model keyword corresponding to this UID",
                            ParentName = _metaData.Name
                        });

                // Add Engine label.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = EngineLabel,
                            Type = DomainObjectPropertyType.String,
                            Description = "Label of the simulation model keyword corresponding to this UID",
                            ParentName = _metaData.Name
                        });

                // Add branch name.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = BranchName,
                        Type = DomainObjectPropertyType.String,
                        Description = "The name of the branch this UID belongs to",
                        ParentName = _metaData.Name
                    });

                // Add involved entity.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = InvolvedEntity,
                            Type = DomainObjectPropertyType.Uri,
                            Description = "The (Web API) identity of the equipment or domain object corresponding to the UID and the associated engine keyword.",
                            Target = "ModelItem",
                            ParentName = _metaData.Name
                        });

                // The same instance is handed back on every later read, so any change a caller
                // makes to it persists.
                return _metaData;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeywordInfoResource"/> class.
        /// </summary>
        /// <param name="uid">The UID.</param>
        /// <param name="engineKeyword">The engine keyword.</param>
        /// <param name="engineLabel">The engine label.</param>
        /// <param name="branchName">Name of engine branch.</param>
        /// <param name="id">The durable ID.</param>
        public KeywordInfoResource(int uid, string engineKeyword, string engineLabel, string branchName, DurableId id)
        {
            // Declared as Integer in the metadata, which matches the int parameter.
            this.Add(Uid, uid);
            // Keyword, label and branch name are not checked, so null values are passed to Add
            // unchanged.
            this.Add(EngineKeyword, engineKeyword);
            this.Add(EngineLabel, engineLabel);
            this.Add(BranchName, branchName);
            // The DurableId is stored as it is; the metadata types this property as a Uri whose
            // target is ModelItem.
            this.Add(InvolvedEntity, id);
        }
    }
}
