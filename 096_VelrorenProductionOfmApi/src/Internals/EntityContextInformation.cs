using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// Information provided to entity context after or before workspace deserialization occurs
    /// </summary>
#pragma warning disable 659
    [DataContract]
#pragma warning restore 659    
    internal class EntityContextInformation
    {
        /// <summary>
        /// The target workspace item type of the associated entity context
        /// </summary>
        [DataMember(Order = 0)]
        public WorkspaceItemType entityTargetType;

        /// <summary>
        /// The index of the workspace item associated with the entity context.
        /// </summary>
        [DataMember(Order = 2)]
        public uint entityTargetIndex = 0xffffffff;

        /// <summary>
        /// The name of the workspace item associated with the entity context.
        /// </summary>
        [DataMember(Order = 1)]
        public string entityTargetName;

        /// <summary>
        /// The parent name of the workspace item associated with the entity context, if any.
        /// </summary>
        [DataMember(Order = 3)]
        public string entityTargetParentName = null;

        /// <summary>
        /// The parent index (in the workspace) of the workspace item associated with the entity context, if any.
        /// </summary>
        [DataMember(Order = 4)]
        public uint entityTargetParentIndex;

        // Only needed for general entities (wells/wellbore/etc)
        /// <summary>
        /// Completion names (One per child of the parent item).  Only used by StandardEntityProducer instances
        /// </summary>
        [DataMember(Order = 5)]
        public IEnumerable<string> entityCompletionNames = null;

        // Only needed for pattern entities
        /// <summary>
        /// Only present for PatternSetEntityProducer instances
        /// </summary>
        [DataMember(Order = 6)]
        public string entityPatternSetName = null;

        /// <summary>
        /// Only present for PatternSetEntityProducer instances
        /// </summary>
        [DataMember(Order = 7)]
        public IEnumerable<string> entityPatternNames = null;

    }
}
