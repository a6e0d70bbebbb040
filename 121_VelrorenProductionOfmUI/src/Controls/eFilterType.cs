/*
 * Names the filter kinds, from Dictionary through Custom, with None as the last value.
 */
namespace Velroren.Production.Ofm.UI.Controls
{
    public enum eFilterType
    {
        Dictionary,
        Shared,
        Local,
        InputVars,
        CalcVars,
        Operations,
        Class,
        User,
        Analysis,
        Author,
        Custom,
        None
    }
}
