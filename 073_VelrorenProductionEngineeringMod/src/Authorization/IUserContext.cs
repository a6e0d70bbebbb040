/*
 * Read-only grouping of a user's account, contract, data partition and department records.
 */
namespace Velroren.Production.Engineering.Model.Cloud.Authorization
{
  public interface IUserContext
  {
    IAccountInfo Account { get; }
    IContractInfo Contract { get; }
    IDataPartitionInfo DataPartition { get; }
    IDepartmentInfo Department { get; }
  }
}
