/*
 * Data-contract metadata for a component; it adds no members and leaves all its state and
 * behaviour to ClassMetadata.
 */
namespace Velroren.Production.Common.PackMan
{
    using System.Runtime.Serialization;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.PackMan.Internals;

    [DataContract]
    public class ComponentMetadata : ClassMetadata
    {
        private ComponentMetadata() { }
        
        /// <summary>
        /// Internal, so only this assembly can build one; all three arguments pass unchanged to the
        /// ClassMetadata constructor.
        /// </summary>
        internal ComponentMetadata(
            AssemblyMetadata parent,
            BoundAttributeTypeInformation attributeInformation,
            IStatus status)
            : base(parent, attributeInformation, status)
        {
        }
    }
}
