/*
 * Describes one named option with a settable reference back to the IImplOptionCollection it
 * belongs to, whose Options collection lists it from the other side. Nothing declared here keeps
 * the two references in step.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplOption : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplOption>
    {
        IImplOptionCollection Collection
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String Name
        { get; set; }


    }
}
