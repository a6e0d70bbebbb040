/*
 * Presents a Forchheimer completion model through the shared IPR view model base without a skin
 * view model.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
namespace Velroren.Production.Engineering.Views.Well
{
    public class IPRModelForchheimerViewModel : IPRModelViewModel<ForchheimerCompletionModel>
    {
        public IPRModelForchheimerViewModel(ForchheimerCompletionModel model, IFluidLinkViewModel link, bool performCalculation = true)
            : base(model, link, null, performCalculation)
        {
        }
        /// <summary>
        /// Only a change to CoefficientA or CoefficientF reports that the curve needs updating;
        /// every other property returns false.
        /// </summary>
        protected override bool UpdateCurveRequired(string property)
        {
            return property == nameof(DataSource.CoefficientA) || property == nameof(DataSource.CoefficientF);
        }
    }
}
