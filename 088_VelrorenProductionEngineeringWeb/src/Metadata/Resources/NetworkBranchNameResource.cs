/*
 * Represents one network branch as a pair of strings, its branch name and its engine branch name,
 * and describes that shape for clients. The constructor writes both values under the public
 * BranchName and EngineBranchName keys. MetaData builds a description with a single GET operation
 * and two string properties that use the same keys. The description is built lazily and cached in
 * a static field, and the branch names list resource reads this metadata to type its list items.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Network Branch Name Resource.
    /// </summary>
    public class NetworkBranchNameResource : ResourceBase
    {
        /// <summary>
        /// Branch name.
        /// </summary>
        public const string BranchName = "BranchName";
        /// <summary>
        /// Engine Branch name.
        /// </summary>
        public const string EngineBranchName = "EngineBranchName";

        #region class details
        private const string ClassName = "NetworkBranchName";

        #endregion
        /// <summary>
        /// Protected and static, so every instance and any derived class sees one cached
        /// description.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        private const string QueryString = null;

        /// <summary>
        /// Creates a resource for a branch name and its engine branch name.
        /// </summary>
        /// <param name="branchName"></param>
        /// <param name="engineBranchName"></param>
        public NetworkBranchNameResource(string branchName, string engineBranchName)
        {
            // The public key constants are used both here and in MetaData, so a rename changes the
            // payload and the schema together.
            Add(BranchName, branchName);
            Add(EngineBranchName, engineBranchName);
        }

        /// <summary>
        /// Meta data attribute
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                    return _metaData;

                // The result type is built from ClassName, and GetUri is called without a query
                // string.
                var operations = new[] { new SupportedOperationMetadata (ClassName, "Gets the branch name settings",
                        SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName))
                };

                // Both properties below take ClassName as their parent, matching the name given
                // here.
                _metaData = new DomainObjectMetadata(ClassName,
                    typeof(NetworkBranchNameResource).FullName,
                    operations)
                {
                    Description = "Model settings"
                };

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = BranchName,
                    Type = DomainObjectPropertyType.String,
                    Description = "Network branch name.",
                    ParentName = ClassName
                }, "");

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = EngineBranchName,
                    Type = DomainObjectPropertyType.String,
                    Description = "Network engine branch name.",
                    ParentName = ClassName
                }, "");

                return _metaData;
            }
        }
    }

}
