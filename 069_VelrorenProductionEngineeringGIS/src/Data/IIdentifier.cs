/*
 * Identifies an item by settable id, name and category strings.
 */
namespace Velroren.Production.Engineering.GISNetwork.Data
{
    public interface IIdentifier
    {
        string Category { get; set; }

        string Id { get; set; }

        string Name { get; set; }
    }
}
