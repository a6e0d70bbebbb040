using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    /// <summary>
    /// The detail editor's view model of one tubing section: the section's properties.
    /// </summary>
    public class BoreholeTubingDetailViewModel : DomainObjectPropertyBagViewModel<TubingSection>
    {
        public BoreholeTubingDetailViewModel(TubingSection tubingSection)
            : base(tubingSection)
        {
        }
    }
}
