/*
 * Joins two single-column conditions into one SQL fragment. Each side's text is built again every
 * time Construct is read, and AND is placed between them.
 */
using Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryTools
{
    public class AndCondition : IAndCondition
    {
        private readonly IBasicCondition left;
        private readonly IBasicCondition right;

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="left">left part.</param>
        /// <param name="right">right part.</param>
        public AndCondition(IBasicCondition left, IBasicCondition right)
        {
            this.left = left;
            this.right = right;
        }

        public string Construct
        {
            get
            {
                // Left "a = 1" and right "b = 2" give "a = 1 AND b = 2". No parentheses are added
                // around either side.
                return left.Construct + " AND " + right.Construct;
            }
        }
    }
}
