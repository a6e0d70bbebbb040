/*
 * Names the variable kinds: input, calculated, dictionary, or all of them.
 */
namespace Velroren.Production.Ofm.UI
{
    public enum VariableEditorType
    {
        input,
        calculated,
        dictionary,
        all
    }
}
