namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// Class for Validation of Tubing Detailed View.
    /// </summary>
    public class TailTubingDetailedViewValidation : CasingDetailedViewValidation
    {
        /// <summary>
        /// Gets the section type used in current well string view.
        /// </summary>
        protected override SectionType SectionType
        {
            get
            {
                // Tail pipe issues are tagged TubingAtLiner; no further filtering by string is
                // applied.
                return SectionType.TailPipe;
            }
        }
    }
}
