using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>
    /// The editor's view model of a check valve: the check valve's properties.
    /// </summary>
    public class CheckValveViewModel : DomainObjectPropertyBagViewModel<CheckValve>
    {
        public CheckValveViewModel(CheckValve checkValve)
            : base(checkValve)
        {
        }
    }
}
