using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// The view model of one row of the gun systems grid: the gun's properties, and the detail
    /// view model shown beside the grid when the row is selected.
    /// </summary>
    public class PerforationGunViewModel : DomainObjectPropertyBagViewModel<PerforationGun>
    {
        public PerforationGunViewModel(PerforationGun gun)
            : base(gun)
        {
        }

        public GunDataDetailViewModel DetailViewModel { get; set; }
    }
}
