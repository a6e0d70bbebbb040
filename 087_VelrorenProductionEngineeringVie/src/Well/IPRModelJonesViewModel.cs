/*
 * Supplies the view model for a Jones completion model and passes null as the base constructor's
 * third argument. The IPR curve is redrawn only when one of the four liquid or gas coefficients
 * changes.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
	public class IPRModelJonesViewModel : IPRModelViewModel<JonesCompletionModel>
	{
		public IPRModelJonesViewModel(JonesCompletionModel model, IFluidLinkViewModel link, bool performCalculation = true)
			: base(model, link, null, performCalculation)
		{            
        }
	
		/// <summary>
		/// The comparison is exact and case-sensitive, so any other property name returns false and
		/// does not redraw the curve.
		/// </summary>
		protected override bool UpdateCurveRequired(string property)
		{
			return property == "LiquidCoefficientA" ||
			       property == "LiquidCoefficientB" ||
			       property == "GasCoefficientA" ||
			       property == "GasCoefficientB";
		}
	}
}
