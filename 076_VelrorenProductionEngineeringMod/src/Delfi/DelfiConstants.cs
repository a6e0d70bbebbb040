/*
 * Holds fixed label strings for well activity and check valve status.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Delfi
{
    public class DelfiConstants
    {
        public const string WellActiveLabel = "Active";
        public const string CheckValveStatus = "Status";
    }
}
