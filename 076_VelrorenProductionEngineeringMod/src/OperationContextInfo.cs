using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Structure to hold certain relationships of operations for prefetching
    /// </summary>
    public class OperationContextInfo
    {
        public IEnumerable<MeasurementPoint> MeasurementPoints { get; set; }
        public IEnumerable<Operation> Operations { get; set; }
        public IEnumerable<TaskExecution> TaskExecutions { get; private set; }

        /// <summary>
        /// OperationContextInfo constructor.  
        /// </summary>
        /// <param name="measurementPoints">A collection of all MeasurementPoint objects in the study.</param>
        /// <param name="operations">A collection of all Operation objects in the study</param>
        /// <remarks><para>The practise of passing in all available operations and measurement points in the study allows the operation
        /// context to efficiently determine what objects are being shared across operations that may be openend simultaneously.</para></remarks> 
        public OperationContextInfo(IEnumerable<MeasurementPoint> measurementPoints, IEnumerable<Operation> operations)
        {
            MeasurementPoints = measurementPoints ?? new List<MeasurementPoint>();
            Operations = operations ?? new List<Operation>();
            TaskExecutions = GetTaskExecutions(operations);
        }

        public OperationContextInfo(IEnumerable<Operation> operations)
            : this(null, operations)
        {
        }

        public OperationContextInfo()
            : this(null, null)
        {
        }

        private static IEnumerable<TaskExecution> GetTaskExecutions(IEnumerable<Operation> operations)
        {
            if (operations == null)
            {
                return new List<TaskExecution>();
            }

            List<Operation> ops = operations.ToList();
            if (!ops.Any())
            {
                return new List<TaskExecution>();
            }

            IEnumerable<string> durableIdList = ops.Select(operation => operation.DurableId.ToString());

            TaskExecutionAccessor.QueryCriteria criteria = new TaskExecutionAccessor.QueryCriteria()
            {
                ConfigurationReference = new QueryConstraint<string>(durableIdList)
            };
            return FacadeAccessor.Query<TaskExecution>(ops[0].DataSource, criteria);
        }
    }
}
