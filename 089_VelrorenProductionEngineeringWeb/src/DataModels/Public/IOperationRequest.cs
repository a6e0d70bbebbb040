/*
 * Input to CreateOperation, naming the study and involved node plus enum choices for the operation
 * kind, nodal point position and collision policy.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Engineering.WebApiClient.Server;

    public interface IOperationRequest {
        IWebApiLink Study { get; set; }

        IWebApiLink InvolvedNode { get; set; }

        OperationTypeEnum OperationType { get; set; }

        NodalPointPositionEnum NodalPointPosition { get; set; }

        CollisionPolicyEnum CollisionPolicy { get; set; }

        string Name { get; set; }
    }
}
