/*
 * Declares a workspace record: an integer id, a GUID string and name, insert and update timestamps
 * with user names, and a coordinate system string. It also has a type, its Model, a Studies
 * collection, an OpenStudy reference, and state data as a read-only Stream.
 */
using System.IO;

namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IWorkspaceDataRoot {
    string CoordSystem { get; set; }
    int Id { get; set; }
    System.DateTime InsertDate { get; set; }
    string InsertUser { get; set; }
    Model Model { get; set; }
    string Name { get; set; }
    Study OpenStudy { get; set; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Study> Studies { get; }
    System.DateTime UpdateDate { get; set; }
    string UpdateUser { get; set; }
    string WorkspaceGuid { get; set; }
    Stream WorkspaceStateData { get; }
    WorkspaceType WorkspaceType { get; set; }
  }
}
