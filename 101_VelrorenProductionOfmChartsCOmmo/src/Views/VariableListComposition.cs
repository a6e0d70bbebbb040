/*
 * Names which variables a list can include: all, numeric, date or non-date.
 */
namespace Velroren.Production.Ofm.Charts.Common.Views
{
    public enum VariableListComposition
    {
        All,
        Numeric,
        Date,
        NonDate
    }
}
