/*
 * Plain holder for one row of phase values and its label. Subclasses fill it in their
 * constructors, and its auto-properties raise no change notifications.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Common;
namespace Velroren.Production.Engineering.Results.AuxiliaryResults.SpotReport
{
	internal class SpotReportPhaseFractionViewModel : ViewModel
	{
		public override string Title
		{
			get;
		}

		public string Label
		{
			get;
			set;
		}

		public double Mixture
		{
			get;
			set;
		}

		public double Oil
		{
			get;
			set;
		}

		public double Gas
		{
			get;
			set;
		}

		public double Water
		{
			get;
			set;
		}
	}
}
