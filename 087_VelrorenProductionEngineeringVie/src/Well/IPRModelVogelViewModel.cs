/*
 * View model for the Vogel IPR model; it passes no skin to the base and narrows which of its own
 * property changes mark the curve for redraw.
 */
namespace Velroren.Production.Engineering.Views.Well
{
    ///<summary>
    ///Implements the view model for the VogelModel.
    ///</summary> 
    public class IPRModelVogelViewModel
        : IPRModelViewModel<Velroren.Production.Engineering.Model.StandardDomain.VogelModel>
    {
        /// <summary>
        /// Gets an instance of the IPRModelVogelViewModel class.
        /// </summary>
        public IPRModelVogelViewModel(Velroren.Production.Engineering.Model.StandardDomain.VogelModel model, Velroren.Production.Engineering.Views.Well.IFluidLinkViewModel link, bool performCalculation = true)
            : base(model, link, null, performCalculation)
        {
        }

        /// <summary>
        /// Only AbsoluteOpenFlowPotential and VogelCoefficient mark an update here; UseTestData,
        /// IsGasModel, skin and fluid link changes still do so through the base handlers.
        /// </summary>
        protected override bool UpdateCurveRequired(string property)
        {
            return property == nameof(Velroren.Production.Engineering.Model.StandardDomain.VogelModel.AbsoluteOpenFlowPotential)
                   || property == nameof(Velroren.Production.Engineering.Model.StandardDomain.VogelModel.VogelCoefficient);
        }
    }
}
