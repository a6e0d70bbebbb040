using System;
using System.Data;
using System.Text;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    /// <summary> This is the abstract class that represents the IOperand interface.
    /// Classes inheriting this class should provide the implementation 
    /// for the IOperand methods.</summary>	
    ///<remarks>Further it provides the methods to outptu the Sql 
    /// representation of the Operand. </remarks>	
    /// <class>IOperand</class>
    public abstract class Operand : IOperand
    {
        /// <summary>
        /// The <c>DataType</c> of this operand.
        /// </summary>
        /// <returns> OperandType.</returns>
        public abstract QueryDataTypes DataType
        {
            get;
        }

        /// <summary>
        /// The type of this operand.
        /// </summary>
        /// <returns> OperandType.</returns>
        public abstract OperandType OperandType
        {
            get;
        }

        /// <summary>
        /// The <c>TypeName</c> of this operand.
        /// </summary>
        /// <returns> String.</returns>
        public abstract string DataTypeName
        {
            get;
        }
        /// <summary>
        /// Represents the Sql text output for the operand.
        /// </summary>
        public abstract string Sql
        {
            get;
        }

        /// <summary> To be implemented by the all the classes inheriting from this class.
        /// The IOperand interface method. 
        /// </summary>
        /// <remarks>This method should be used to retrieve the Sql representation 
        /// of the operand. The results are populated in the supplied string builder.
        /// </remarks>
        /// <param name="strBuilder">Representing the output parameter to receive the Sql output.</param>        
        abstract internal void GetSql(StringBuilder strBuilder);

        /// <summary>
        /// The full overload that subclasses must implement. The shorter overloads pass nulls for
        /// the values they do not have.
        /// </summary>
        abstract internal void GetSql(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings);

        /// <summary>
        /// True by default. Subclasses override this to make a query that contains them
        /// uncacheable.
        /// </summary>
        internal virtual bool Cacheable
        {
            get { return true; }
        }

        internal virtual void GetSql(StringBuilder strBuilder, IDbConnection connection, string schema)
        {
            GetSql(strBuilder, connection, schema, null);
        }
    }
}
