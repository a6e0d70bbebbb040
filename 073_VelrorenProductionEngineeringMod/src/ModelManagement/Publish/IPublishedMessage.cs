/*
 * Wraps the model description passed on when a model is published.
 */
namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish
{
  public interface IPublishedMessage
  {
    IPublishedModelMessage Model { get; }
  }
}
