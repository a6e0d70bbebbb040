/*
 * Adds an active flag and a name to a model item; the booster, multiplier-adder, PCP and packer
 * interfaces in this document all list it among their bases.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplNamedItem : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>
    {
        /// <summary>
        /// IsActive defaults to false in metadata, so an item that takes its declared defaults
        /// starts out inactive.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        System.Boolean IsActive
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String Name
        { get; set; }


    }
}
