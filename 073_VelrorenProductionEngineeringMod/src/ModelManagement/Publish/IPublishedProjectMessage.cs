/*
 * Read-only name of the project a model was published to.
 */
namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish
{
  public interface IPublishedProjectMessage
  {
    string Name { get; }
  }
}
