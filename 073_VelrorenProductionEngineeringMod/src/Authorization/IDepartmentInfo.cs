/*
 * Settable string fields of a department: its id and name.
 */
namespace Velroren.Production.Engineering.Model.Cloud.Authorization
{
  public interface IDepartmentInfo
  {
    string DepartmentId { get; set; }
    string Name { get; set; }
  }
}
