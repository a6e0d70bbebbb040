/*
 * Settable strings describing a data partition: two partition ids, endpoint id and name, instance
 * and name.
 */
namespace Velroren.Production.Engineering.Model.Cloud.Authorization
{
  public interface IDataPartitionInfo
  {
    string DataPartitionId { get; set; }
    string EndPointId { get; set; }
    string EndPointName { get; set; }
    string Instance { get; set; }
    string Name { get; set; }
    string VelrorenPartitionId { get; set; }
  }
}
