/*
 * Presents a Fetkovitch equation model through the shared IPR view model base without a skin view
 * model.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    public class IPRModelFetkovitchViewModel : IPRModelViewModel<FetkovitchEquationModel>
    {
        public IPRModelFetkovitchViewModel(FetkovitchEquationModel model, IFluidLinkViewModel link, bool performCalculation = true)
            : base(model, link, null, performCalculation)
        {
        }

        /// <summary>
        /// Only a change to AbsoluteOpenFlowPotential or NExponent reports that the curve needs
        /// updating; every other property returns false.
        /// </summary>
        protected override bool UpdateCurveRequired(string property)
        {
            return property == nameof(DataSource.AbsoluteOpenFlowPotential) || property == nameof(DataSource.NExponent);
        }
    }
}
