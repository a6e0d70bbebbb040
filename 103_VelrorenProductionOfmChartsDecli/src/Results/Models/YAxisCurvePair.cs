using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results.Models
{
	/// <summary>
	/// Links a chart y-axis view model with the legend item of its curve; neither value is checked
	/// for null.
	/// </summary>
	public class YAxisCurvePair
	{
		public YAxisCurvePair(IYAxisViewModel yAxisViewModel, DcaLegendItemInfo itemInfo)
		{
			YAxisViewModel = yAxisViewModel;
			ItemInfo = itemInfo;
		}
		public IYAxisViewModel YAxisViewModel { get; set; }
		public DcaLegendItemInfo ItemInfo { get; set; }
	}
} 
