/*
 * Pairs a property name with a way to move focus to the bound element.
 */
namespace Velroren.Production.Engineering.UI
{
    public interface IPropertyBindable
    {
        string PropName { get; set; }

        void SetBindableFocus();
    }
}
