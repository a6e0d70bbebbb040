/*
 * Turns a dictionary of branch names into a list of branch name resources and describes that list.
 * The constructor wraps each key and value pair in a NetworkBranchNameResource and stores the list
 * under "BranchNames". MetaData builds a description with one POST operation that takes an empty
 * request. It also declares a list property typed by the single branch resource's metadata, and
 * caches the result in a static field. The class also exposes a DurableId property for
 * IDurableIdProvider.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    public class NetworkBranchNamesResource : ResourceBase, IDurableIdProvider
    {
        private const string ClassName = "NetworkBranchNames";
        
        #region Branch names

        private const string BranchNames = "BranchNames";

        #endregion


        /// <summary>
        /// Network branch names resource.
        /// </summary>
        public const string NetworkBranchNames = "$NetworkBranchNames";

       
        /// <summary>
        /// Operation attribute
        /// </summary>
        public const string Operation = "$Operation";


        /// <summary>
        /// Passed to GetUri so the POST operation's URI carries this query text.
        /// </summary>
        private const string QueryString = "operation=Node?id={id}";

        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// Each entry becomes one item, with the key as branch name and the value as engine branch
        /// name, in the dictionary's enumeration order. For example, {"B1": "E1"} yields one item
        /// with BranchName B1 and EngineBranchName E1. An empty dictionary stores an empty list,
        /// and a null dictionary makes the foreach throw.
        /// </summary>
        public NetworkBranchNamesResource(Dictionary<string, string> branchNames)
        {
            var branchList = new List<NetworkBranchNameResource>();
            foreach(var kvp in branchNames)
            {
                branchList.Add(new NetworkBranchNameResource(kvp.Key, kvp.Value));
            }
            Add(BranchNames, branchList);
        }

        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                    return _metaData;

                // The operation is a POST rather than a GET, and its input is the empty request
                // type.
                var operations = new[] { 
                    new SupportedOperationMetadata(ClassName, "Gets the branch names",
                        SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName, QueryString))
                    {
                        InputType = EmptyRequestResource.MetaData.ClassMetaName
                    }
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(NetworkBranchNamesResource).FullName, operations)
                {
                    Description = "Gets the branch names"
                };


                // The list item type comes from the single branch name resource's metadata.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = BranchNames,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.ObjectList,
                    CustomType = NetworkBranchNameResource.MetaData.ClassMetaName,
                    Target = typeof(NetworkBranchNameResource).Name,
                    Description = "Branch names."
                }, "");


                return _metaData;
            }
        }

        /// <summary>
        /// Read-only from outside, because the setter is private.
        /// </summary>
        public DurableId DurableId { get; private set; }
    }
}
