/*
 * Declares a model item holding one numeric setting whose declared default is NaN; because NaN
 * never equals itself, test for that default with double.IsNaN rather than ==.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplUserProfile : IImplModelItem
    {
        [DefaultValue(double.NaN)]
        double SettingsValue { get; set; }

    }
}
