/*
 * Names the role a variable plays: X, Y, size or color.
 */
namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public enum ViewModelVariableType
    {
        X,
        Y,
        SizeBy,
        ColorBy
    }
}
