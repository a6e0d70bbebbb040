using System.Data;
using System;
using System.Text;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    /// <summary> Sub-interface of<c>IBase</C> that allows accessing information specific to a attribute's 
    /// ORDER BY specification.refer SQL: 1999, Part2, section: 6.29 for details.</summary>
    /// <class>IOrderSpecification</class>
    public class OrderSpecification : IOrderSpecification
    {
        #region Private Members

        private IOperand m_operand;
        private bool m_ascending = true;
        #endregion

        #region constructor
        /// <summary>
        /// Only attribute and set-function operands are accepted. Any other operand type is
        /// rejected here, so rendering never meets them.
        /// </summary>
        public OrderSpecification(bool ascending, IOperand oprd)
        {
            if (oprd == null)
            {
                throw new ArgumentNullException("oprd");
            }

            m_ascending = ascending;

            if (oprd.OperandType.Equals(OperandType.ATTRIBUTE_OPERAND) ||
                oprd.OperandType.Equals(OperandType.SET_FUNCTION_OPERAND))
            {
                m_operand = oprd;
                return;
            }
            throw new ArgumentException(ResourceHelper.Exception_InvalidOperandType(oprd.OperandType.ToString(), "ORDER"));
        }

        #endregion

        #region IOrderSpecification Members

        ///<summary> Returns the <c>Operand</c> on which the ordering is specified.</summary>
        /// <returns> IOperand.</returns> 
        public IOperand Operand
        {
            get { return m_operand; }
        }

        ///<summary> Returns the ascending or descending order flag. 
        /// Default ordering is ascending.</summary>
        /// <returns> bool.</returns>
        public bool Ascending
        {
            get { return m_ascending; }
        }

        ///<summary> Returns the Sql representation of the <c>IOrderSepecification</c>.</summary>
        /// <returns> string representation of replicating the<c>IOrderSepecification</c> in Sql.</returns>
        public string Sql
        {
            get
            {
                StringBuilder strBuilder = new StringBuilder();
                GetSql(strBuilder);
                return strBuilder.ToString();
            }
        }

        ///<summary> Returns the Sql representation of the <c>IOrderSepecification</c>.
        /// The results are populated in the supplied string builder.</summary>
        /// <param name = "strBuilder">SQL representation as a string literal.</param> 
        public void GetSql(StringBuilder strBuilder)
        {
            GetSql(strBuilder, null);
        }

        public void GetSql(StringBuilder strBuilder, IDbConnection connection)
        {
            // If the operand is an IOperand that does not derive from Operand, nothing is written,
            // not even the direction.
            if (Operand is Operand)
            {
                // An aliased attribute is ordered by its correlation name instead of its full SQL.
                if ((Operand is IAttributeOperand) && (Operand as IAttributeOperand).AS)
                {
                    strBuilder.Append((Operand as IAttributeOperand).CorrelationName);
                }
                else
                {
                    ((Operand)Operand).GetSql(strBuilder);
                }

                if (Ascending != true)
                {
                    strBuilder.Append(" DESC");
                }
                else
                {
                    // The direction is always written out, even ascending, so the output never
                    // depends on the database's default ordering.
                    strBuilder.Append(" ASC");
                }
            }
        }

        #endregion		
    }
}
