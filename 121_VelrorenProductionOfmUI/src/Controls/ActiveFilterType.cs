/*
 * Holds four independent on/off flags for which kinds of filtering (type-ahead, parameter,
 * workspace, custom) are in effect; the constructor starts every flag cleared.
 */
namespace Velroren.Production.Ofm.UI.Controls
{
    public class ActiveFilterType
    {
        public bool IsFilteredByTypeAhead { get; set; }
        public bool IsFilteredByParameter { get; set; }
        public bool IsFilteredByWorkspace { get; set; }
        public bool IsFilteredByCustom { get; set; }

        public ActiveFilterType()
        {
            IsFilteredByTypeAhead = false;
            IsFilteredByParameter = false;
            IsFilteredByWorkspace = false;
            IsFilteredByCustom = false;
        }
    }
}
