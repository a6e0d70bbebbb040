using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>
    /// The editor's view model of a junction: the junction's properties.
    /// </summary>
    public class JunctionViewModel : DomainObjectPropertyBagViewModel<Junction>
    {
        public JunctionViewModel(Junction junction)
            : base(junction)
        {
        }
    }
}
