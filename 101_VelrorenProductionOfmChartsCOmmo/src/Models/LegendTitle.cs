// Written for this build: the first commit's charts (099, 100, 104, 105) head their legends with
// this class of the Ofm common legend but no part holds it. Only the members that they call.
namespace Velroren.Production.Ofm.Common.Legend
{
    /// <summary>
    /// The top group of a series' or axis' legend; it holds legend items and subtitles.
    /// </summary>
    public partial class LegendTitle : LegendSubTitle
    {
        public LegendTitle(string title, string uniqueName)
            : base(title, uniqueName)
        {
        }

        public int ItemsCount => Items.Count;
    }
}
