/*
 * Validation for the tail pipe detailed view. Only the section type changes, to TailPipe, and the
 * base issue filtering is inherited unchanged.
 */
namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    using Velroren.Production.Engineering.Model.StandardDomain;

    public class TailTubingDetailedViewValidation : CasingDetailedViewValidation
    {
        protected override SectionType SectionType
        {
            get
            {
                return SectionType.TailPipe;
            }
        }
    }
}
