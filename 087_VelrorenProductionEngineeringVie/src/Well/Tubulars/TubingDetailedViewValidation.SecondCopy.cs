/*
 * Filters validation issues for the main tubing detailed view. An issue is accepted only when the
 * base filter accepts it and its owner is a WellString whose TubingSectionsType is Tubing.
 */
namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    using Velroren.Production.Engineering.Model.StandardDomain;

    public class TubingDetailedViewValidation : CasingDetailedViewValidation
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

            var wellString = validationIssue.PropertyOwner as WellString;
            if (object.ReferenceEquals(null, wellString))
            {
                return false;
            }

            // The second tubing view also uses SectionType.Tubing, so this TubingSectionsType
            // check is what separates main tubing issues from second tubing issues.
            return wellString.TubingSectionsType == TubingSectionsType.Tubing;
        }
    }
}
