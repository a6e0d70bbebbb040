/*
 * Implemented by resources that expose a string Id.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    public interface IResourceIdentifiable {
        string Id { get; }
    }
}
