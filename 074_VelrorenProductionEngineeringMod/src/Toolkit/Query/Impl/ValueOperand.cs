/*
 * Holds one IDataValue and writes it into SQL text as a literal, picking the format from the
 * value's data type name. Sql and the one-argument GetSql both run the four-argument GetSql with
 * no connection, schema or bindings. Text values have embedded single quotes doubled. Integer and
 * string lists become parenthesised, comma-separated lists. Dates are written as TO_DATE only when
 * the connection's type name contains "Oracle". CompareTo passes the comparison on to the
 * contained values.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    // <summary>
    // The structured query Value query operand.
    // </summary>
    //
    public class ValueOperand : ValueTypeOperand, IValueOperand
    {
        /// <summary>
        /// May be null. DataType then returns null, Sql returns null and GetSql appends nothing.
        /// </summary>
        private IDataValue m_value;

        // <summary>
        // Constructor for class.
        // </summary>
        //
        // <param name="val">the value of the operand</param>
        public ValueOperand(IDataValue val)
        {
            m_value = val;
        }

        #region IValueOperand Members

        // <summary>
        // The value in the operand
        // </summary>
        public IDataValue Value
        {
            get { return m_value; }
        }
        #endregion

        #region IOperand Members

        // <summary>
        // The data type of the value in the operand.
        // </summary>
        public override QueryDataTypes DataType
        {
            // A null value gives a null type, so DataTypeName below is null as well.
            get { return m_value == null ? null : m_value.Datatype(); }
        }

        // <summary>
        // The operand type, for instance an attribute, a non attribute, a conditional, etc.
        // </summary>
        public override OperandType OperandType
        {
            get { return OperandType.VALUE_OPERAND; }
        }

        /// <summary>
        /// Gets the name of the native data type
        /// </summary>
        public override string DataTypeName
        {
            get { return DataType == null ? null : DataType.ToString(); }
        }
        #endregion

        #region ISQLToolkitModelElement Members

        // <summary>
        // Gets the Sql for this operand.
        // </summary>
        public override string Sql
        {
            get
            {
                // Returns null rather than an empty string when there is no value.
                if (m_value == null)
                    return null;
                
                StringBuilder strBuilder = new StringBuilder();
                GetSql(strBuilder);
                return strBuilder.ToString();
            }
        }

        internal override void GetSql(StringBuilder strBuilder) 
        {
            // With no connection, a DATE value always takes the non-Oracle branch.
            GetSql(strBuilder, null, null, null);
        }

        internal override void GetSql(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings) 
        {
            if (m_value != null)
            {
                string s;

                // The switch is keyed on the type name string. Any name not matched by a case
                // below reaches the default and throws NotSupportedException.
                switch (m_value.DataTypeName())
                {
                    case "BOOLEAN":
                        // Boolean.ToString writes "True" or "False".
                        strBuilder.AppendFormat("{0}", m_value.Boolean.ToString());
                        break;
                    case "CHAR":
                    case "NCHAR":
                        // The string is not checked for null here. QuoteString then returns null,
                        // which AppendFormat renders as nothing, so the output is ''.
                        strBuilder.AppendFormat("'{0}'", QuoteString(m_value.String));
                        break;
                    case "DOUBLE":
                        // The invariant culture keeps '.' as the decimal separator, so 1.5 is
                        // written as 1.5 and never as 1,5. A comma would split the literal inside
                        // an SQL list.
                        strBuilder.AppendFormat("{0}", m_value.Double.ToString(CultureInfo.InvariantCulture));
                        break;
                    case "FLOAT":
                        strBuilder.AppendFormat("{0}", m_value.Float.ToString(CultureInfo.InvariantCulture));
                        break;
                    case "INTEGER":
                        strBuilder.AppendFormat("{0}", m_value.Int.ToString());
                        break;
                    case "INTEGER_ARRAY":
                        // The cast needs Object to implement IList<int>, which an int[] does. For
                        // example, {3, 7} becomes (3,7), and an empty list becomes ().
                        IList<int> intArrayValues = (IList<int>)m_value.Object;

                        strBuilder.Append("(");

                        for (int i = 0; i < intArrayValues.Count; i++)
                        {
                            if (i == 0)
                                strBuilder.Append(intArrayValues[i]);
                            else
                                strBuilder.AppendFormat(",{0}", intArrayValues[i]);
                        }
                        strBuilder.Append(')');

                        break;

                    case "BIGINT":
                        strBuilder.AppendFormat("{0}", m_value.Long.ToString());
                        break;
                    case "SMALLINT":
                        strBuilder.AppendFormat("{0}", m_value.Short.ToString());
                        break;
                    case "VARCHAR":
                    case "NVARCHAR":
                        // Unlike CHAR and NCHAR, a null string is written as the NULL keyword.
                        if (m_value.String != null)
                            strBuilder.AppendFormat("'{0}'", QuoteString(m_value.String));
                        else
                            strBuilder.Append("NULL");
                        break;
                    case "STRING_ARRAY":
                        IList<string> strValues = (IList<string>)m_value.Object;

                        strBuilder.Append("(");

                        for (int i = 0; i < strValues.Count; i++)
                        {
                            // Each element is quoted separately. For example, {"O'Neil", "B"}
                            // becomes ('O''Neil','B').
                            if (i == 0)
                                strBuilder.AppendFormat("'{0}'", QuoteString(strValues[i]));
                            else
                                strBuilder.AppendFormat(",'{0}'", QuoteString(strValues[i]));
                        }
                        strBuilder.Append(')');

                        break;
                    case "DATAKEY":
                        // Writes the entity definition's Name as it stands, without quotes.
                        strBuilder.Append(((IEntityDefinition)m_value.Object).Name);
                        break;
                    case "DATE":
                        // Check if this is Oracle 
                        s = connection == null ? String.Empty : connection.GetType().FullName;
                        if (s.Contains("Oracle"))
                        {
                            DateTime d = (DateTime)m_value.Object;
                            strBuilder.AppendFormat(" TO_DATE('{0}', 'MM/DD/YYYY HH:MI:SS') ", d.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            DateTime d = (DateTime)m_value.Object;
                            // The literal is padded with a space on each side and uses the
                            // month/day/year, 24-hour invariant format.
                            strBuilder.AppendFormat(" '{0}' ", d.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
                        }
                        break;
                    default:
                        throw new NotSupportedException(m_value.DataTypeName());
                }
            }
        }

        #endregion

        private string QuoteString(string unquoted)
        {
            if (unquoted == null)
                return null;

            // Doubling each single quote keeps the text inside its SQL string literal. For
            // example, it's becomes it''s.
            return unquoted.Replace("'", "''");
        }

        // <summary>
        // Used to compare the values to another operand.
        // </summary>
        //
        // <returns>a 0 if this is equal to the other operand, a -1 if its less and a 1 if its greater</returns>
        public override int CompareTo(object obj)
        {
            // Only other value operands can be compared. Anything else throws ArgumentException
            // naming "obj".
            if (!(obj is IValueOperand))
                throw new ArgumentException(ResourceHelper.Exception_InvalidComparison("IValueOperand"),"obj");
            return Value.CompareTo(((IValueOperand)obj).Value);
        }
    }
}
