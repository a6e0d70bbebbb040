/*
 * Read-only id, name and owning project id of a published case.
 */
namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish
{
  public interface IPublishedCaseMessage
  {
    string CaseId { get; }
    string Name { get; }
    string ProjectId { get; }
  }
}
