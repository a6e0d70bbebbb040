/*
 * Filters validation issues for the second tubing string's detailed view. It uses the Tubing
 * section type and accepts an issue only when the base filter accepts it and the issue's owner is
 * a WellString marked SecondTubing.
 */
namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    using Velroren.Production.Engineering.Model.StandardDomain;

    public class SecondaryTubingDetailedViewValidation : CasingDetailedViewValidation
    {
        protected override SectionType SectionType
        {
            get
            {
                return SectionType.Tubing;
            }
        }

        protected override bool CanAcceptIssue(ValidationIssue validationIssue)
        {
            var isValid = base.CanAcceptIssue(validationIssue);
            if (!isValid)
            {
                return false;
            }

            // An owner that is not a WellString, including a null owner, causes the issue to be
            // rejected.
            var wellString = validationIssue.PropertyOwner as WellString;
            if (object.ReferenceEquals(null, wellString))
            {
                return false;
            }

            return wellString.TubingSectionsType == TubingSectionsType.SecondTubing;
        }
    }
}
