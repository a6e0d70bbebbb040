/*
 * Declares one entry of a unit set: a MeasureName string paired with a UnitSymbol string, with
 * UnitSet referring to the owning IImplUnitSet, whose Mappings collection holds this element type.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplUnitSetElement : IImplModelItem, System.IEquatable<IImplUnitSetElement>
    {
        [DefaultValue("")]
        string MeasureName { get; set; }

        IImplUnitSet UnitSet { get; set; }

        [DefaultValue("")]
        string UnitSymbol { get; set; }

    }
}
