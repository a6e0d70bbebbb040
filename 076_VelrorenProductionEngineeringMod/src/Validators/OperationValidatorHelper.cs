using System.Collections.Concurrent;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Operation validation related helper functions 
    /// </summary>
    public static class OperationValidatorHelper
    {
        /// <summary>
        /// Validate VPC if its enabled for the model
        /// </summary>
        /// <param name="operation">Operation</param>
        /// <param name="issues">validation issues</param>
        public static void ValidateVpc(this Operation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            var key = new ValidationIssueKey(operation, operation, operation.VpcWarningPropertyName);
            ValidationIssue issue;
            issues.TryRemove(key, out issue);

            if (!VpcFlag.IsVpcActive())
            {
                return;
            }

            var wells = operation.OperationWells.Where(w => w.UseGasliftValve);
            if (wells.Any())
            {
                ValidationExtensions.ValidateWellVpc(operation, wells.First(), issues);
            }
        }
    }
}
