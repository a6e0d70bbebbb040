/*
 * Declares a named unit set whose Mappings collection holds IImplUnitSetElement entries, each
 * pairing a measure name with a unit symbol and pointing back through its UnitSet property.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplUnitSet : IImplModelItem, System.IEquatable<IImplUnitSet>
    {
        [DefaultValue("")]
        string Description { get; set; }

        /// <summary>
        /// Get-only, so entries are changed through the collection itself.
        /// </summary>
        IDomainObjectCollection<IImplUnitSetElement> Mappings { get; }

        [DefaultValue("")]
        string Name { get; set; }

        [DefaultValue("")]
        string ReferenceBaseName { get; set; }

    }
}
