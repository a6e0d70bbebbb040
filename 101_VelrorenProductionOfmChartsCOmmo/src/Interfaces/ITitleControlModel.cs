/*
 * Holds chart margins for each of the four sides plus separate spacing for the title and the
 * subtitle.
 */
namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface ITitleControlModel
    {
        double LeftChartMargin { get; set; }
        double TopChartMargin { get; set; }
        double RightChartMargin { get; set; }
        double BottomChartMargin { get; set; }
        double TitleMargin { get; set; }
        double SubTitleMargin { get; set; }
    }
}
