/*
 * A settable bag that describes one operation: the study, the node involved, the operation type,
 * the nodal point position, the collision policy and a name.
 */
using Newtonsoft.Json;
using Velroren.Production.Engineering.WebApiClient.Server;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    public class OperationRequest : IOperationRequest
    {
        public IWebApiLink Study { get; set; }
        public IWebApiLink InvolvedNode { get; set; }
        public OperationTypeEnum OperationType { get; set; }
        public NodalPointPositionEnum NodalPointPosition { get; set; }
        public CollisionPolicyEnum CollisionPolicy { get; set; }
        public string Name { get; set; }
    }
}
