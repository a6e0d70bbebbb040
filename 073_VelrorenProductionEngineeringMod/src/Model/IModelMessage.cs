/*
 * Identifies a model by id, case name and type, project name, version and a startup update flag,
 * plus a read-only folder name.
 */
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.Model
{
  public interface IModelMessage
  {
    string Id { get; set; }
    string CaseName { get; set; }
    string CaseType { get; set; }
    string ProjectName { get; set; }
    bool UpdateOperationalDataOnStartup { get; set; }
    int Version { get; set; }

    string ModelFolderName { get; }
  }
}
