/*
 * Read-only view of a published model: its case, project, name and id.
 */
namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish
{
  public interface IPublishedModelMessage
  {
    IPublishedCaseMessage Case { get; }
    IPublishedProjectMessage Project { get; }
    string Name { get; }
    string Id { get; }
  }
}
