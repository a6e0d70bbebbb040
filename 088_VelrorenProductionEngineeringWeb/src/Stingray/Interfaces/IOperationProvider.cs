/*
 * Pairs operations with their services. The pairs can be found by operation type or by operation,
 * and an operation's type can be read back.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IOperationProvider
    {
        IEnumerable<KeyValuePair<IOperation, IOperationService>> GetOperationParameters(OperationTypeEnum type);
        IEnumerable<KeyValuePair<IOperation, IOperationService>> GetOperationParameters(IOperation operation);
        OperationTypeEnum OperationType(IOperation operation);
    }
}
