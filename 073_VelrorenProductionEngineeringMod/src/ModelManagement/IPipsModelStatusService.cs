/*
 * Tracks the model open in the desktop application: project, case, model and version ids, whether
 * it came from the cloud, and its model type. Callers notify it through the On… methods when a
 * model is opened, saved or published. PublishService reads ModelId, ModelVersionId, PipsModelType
 * and GetThumbnail to build publish data.
 */
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Cloud.Model;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement
{
  public interface IPipsModelStatusService
  {
    string CurrentProjectId { get; }
    string CurrentCaseId { get; }
    string CurrentCaseType { get; }
    string CurrentProjectTitle { get; }
    string ModelId { get; }
    string ModelVersionId { get; }
    bool IsModelOpenedFromCloud { get; }
    PipsModelTypeEnum PipsModelType { get; }
    void OnModelOpenedFromModelManagement(IOpenModelMessage openedModel, string[] pipsFileNames);
    void OnModelPublishedToModelManagement(IPublishedMessage openedModel);
    void OnModelOpened(string pipsFileName, PipsModelTypeEnum pipsModelType, string modelType);
    void OnModelSaved(string pipsFileName);
    void OnModelPublishedAs(string modelId, string caseId);
    /// <summary>
    /// Returns a thumbnail file path; PublishService skips the thumbnail when the path is null or
    /// empty.
    /// </summary>
    string GetThumbnail();
  }
}
