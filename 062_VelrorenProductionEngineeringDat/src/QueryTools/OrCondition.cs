using Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryTools
{
    /// <summary>
    /// Provides the template for the OR condition.
    /// </summary>
    public class OrCondition : IOrCondition
    {
        private readonly IBasicCondition left;
        private readonly IBasicCondition right;

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="left">left part.</param>
        /// <param name="right">right part.</param>
        public OrCondition(IBasicCondition left, IBasicCondition right)
        {
            this.left = left;
            this.right = right;
        }

        public string Construct
        {
            get
            {
                return left.Construct + " OR " + right.Construct;
            }
        }
    }
}
