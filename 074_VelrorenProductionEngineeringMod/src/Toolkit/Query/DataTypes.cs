using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{

	/// <summary>
	/// Fixed set of operand kinds; the private constructor means only the static instances below
	/// can exist, and equality compares their names.
	/// </summary>
	public sealed class OperandType
	{
       	public static readonly OperandType SET_FUNCTION_OPERAND = new OperandType("SET_FUNCTION_OPERAND");
		public static readonly OperandType SCALAR_FUNCTION_OPERAND = new OperandType("SCALAR_FUNCTION_OPERAND");
		public static readonly OperandType VALUE_OPERAND = new OperandType("VALUE_OPERAND");
		public static readonly OperandType PARAMETER_OPERAND = new OperandType("PARAMETER_OPERAND");
		public static readonly OperandType ATTRIBUTE_OPERAND = new OperandType("ATTRIBUTE_OPERAND");
		public static readonly OperandType SUBQUERY_OPERAND = new OperandType("SUBQUERY_OPERAND");
		public static readonly OperandType NONATTRIBUTE_OPERAND = new OperandType("NONATTRIBUTE_OPERAND");

		private readonly String m_operandType;
		
		private OperandType(String operandType) 
		{
			m_operandType = operandType;
		}

		/// <summary>
		/// Returns the string representation of this operand type.
		/// </summary>
        /// <returns>The string representation of this operand type.</returns>
		public override String ToString() 
		{
			return this.m_operandType;
		}

		// Overriden from the base type Object

		/// <summary>
		/// Determines whether a specified object is the same as this instance of OperandType.
		/// </summary>
		/// <param name="obj">The object that should be tested for equality with this operator - the other object.</param>
		/// <returns>Returns true if the other object and this instance of OperandType are equal, and returns false otherwise.</returns>
		public override Boolean Equals(Object obj) 
		{
			// A null or an object of another type is never equal, so Equals does not throw on
			// either.
			OperandType operandType = obj as OperandType;

			if (operandType == null) 
			{
				return false;
			}
			return operandType.m_operandType.Equals(this.m_operandType);
		}

        /// <summary>
        /// Returns the hash code of this instance of OperandType.
        /// </summary>
        /// <returns>The hash code of this instance of OperandType.</returns>
		public override int GetHashCode() 
		{
			return m_operandType.GetHashCode();
		}
    }

	// ================================================================
	// Core Data Types In NuQuery And Their Literal Counter Parts
	// ================================================================
	public sealed class QueryDataTypes
	   {
        public static readonly QueryDataTypes BIGINT = new QueryDataTypes("BIGINT");
        public static readonly QueryDataTypes BIGINT_ARRAY = new QueryDataTypes("BIGINT_ARRAY");
		public static readonly QueryDataTypes BOOLEAN_ARRAY = new QueryDataTypes("BOOLEAN_ARRAY");
		public static readonly QueryDataTypes BOOLEAN = new QueryDataTypes("BOOLEAN");
		public static readonly QueryDataTypes CHAR = new QueryDataTypes("CHAR");
        public static readonly QueryDataTypes NCHAR = new QueryDataTypes("NCHAR");
        public static readonly QueryDataTypes CHAR_ARRAY = new QueryDataTypes("CHAR_ARRAY");
        public static readonly QueryDataTypes NCHAR_ARRAY = new QueryDataTypes("NCHAR_ARRAY");
		public static readonly QueryDataTypes COLOR = new QueryDataTypes("COLOR");
		public static readonly QueryDataTypes COORDINATE = new QueryDataTypes("COORDINATE");
		public static readonly QueryDataTypes COORDINATE_REFERENCE_SYSTEM = new QueryDataTypes("COORDINATE_REFERENCE_SYSTEM");
		public static readonly QueryDataTypes COORDINATE_SERIES = new QueryDataTypes("COORDINATE_SERIES");
        public static readonly QueryDataTypes COORDINATE2D = new QueryDataTypes("COORDINATE2D");
        public static readonly QueryDataTypes COORDINATE2D_SERIES = new QueryDataTypes("COORDINATE2D_SERIES");
		public static readonly QueryDataTypes DATAKEY = new QueryDataTypes("DATAKEY");
		public static readonly QueryDataTypes DATAKEY_ARRAY = new QueryDataTypes("DATAKEY_ARRAY");
		public static readonly QueryDataTypes DATE = new QueryDataTypes("DATE");
		public static readonly QueryDataTypes DATE_ARRAY = new QueryDataTypes("DATE_ARRAY");
		public static readonly QueryDataTypes DOUBLE = new QueryDataTypes("DOUBLE");
		public static readonly QueryDataTypes DOUBLE_ARRAY = new QueryDataTypes("DOUBLE_ARRAY");
		public static readonly QueryDataTypes DOUBLE_QUANTITY = new QueryDataTypes("DOUBLE_QUANTITY");
		public static readonly QueryDataTypes DOUBLE_QUANTITY_SERIES = new QueryDataTypes("DOUBLE_QUANTITY_SERIES");
		public static readonly QueryDataTypes FLOAT = new QueryDataTypes("FLOAT");
		public static readonly QueryDataTypes FLOAT_ARRAY = new QueryDataTypes("FLOAT_ARRAY");
		public static readonly QueryDataTypes FLOAT_QUANTITY = new QueryDataTypes("FLOAT_QUANTITY");
		public static readonly QueryDataTypes FLOAT_QUANTITY_SERIES = new QueryDataTypes("FLOAT_QUANTITY_SERIES");
		public static readonly QueryDataTypes INTEGER = new QueryDataTypes("INTEGER");
		public static readonly QueryDataTypes INTEGER_ARRAY = new QueryDataTypes("INTEGER_ARRAY");
		public static readonly QueryDataTypes NULL = new QueryDataTypes("NULL");
		public static readonly QueryDataTypes OTHER = new QueryDataTypes("OTHER");
        public static readonly QueryDataTypes SMALLINT = new QueryDataTypes("SMALLINT");
		public static readonly QueryDataTypes SMALLINT_ARRAY = new QueryDataTypes("SMALLINT_ARRAY");
		public static readonly QueryDataTypes STRING_ARRAY = new QueryDataTypes("STRING_ARRAY");
		public static readonly QueryDataTypes TIME = new QueryDataTypes("TIME");
		public static readonly QueryDataTypes TIMESTAMP = new QueryDataTypes("TIMESTAMP");
		public static readonly QueryDataTypes TINYINT = new QueryDataTypes("TINYINT");
		public static readonly QueryDataTypes TINYINT_ARRAY = new QueryDataTypes("TINYINT_ARRAY");
		public static readonly QueryDataTypes UNIT = new QueryDataTypes("UNIT");
        public static readonly QueryDataTypes VARCHAR = new QueryDataTypes("VARCHAR");
        public static readonly QueryDataTypes NVARCHAR = new QueryDataTypes("NVARCHAR");
		
		private readonly String m_ospType;

		private QueryDataTypes(String s)
		{
			m_ospType = s;
		}

		/// <summary>
		/// Returns the string representation of this QueryDataType.
		/// </summary>
        /// <returns>The string representation of this QueryDataType.</returns>
		public override String ToString() 
		{
			return this.m_ospType;
		}

		// Overriden from the base type Object

		/// <summary>
		/// Determines whether a specified object is the same as this instance of QueryDataTypes.
		/// </summary>
		/// <param name="obj">The object that should be tested for equality with this operator - the other object.</param>
		/// <returns>Returns true if the other object and this instance of QueryDataTypes are equal, and returns false otherwise.</returns>
		public override Boolean Equals(Object obj) 
		{
			QueryDataTypes queryDataType = obj as QueryDataTypes;

			if (queryDataType == null) 
			{
				return false;
			}
			return queryDataType.m_ospType.Equals(this.m_ospType);
		}

        /// <summary>
        /// Returns the hash code of this instance of QueryDataTypes.
        /// </summary>
        /// <returns>The hash code of this instance of QueryDataTypes.</returns>
		public override int GetHashCode() 
		{
			return m_ospType.GetHashCode();
		}

		/// <summary>
		/// Coerces a value to the CLR type matching the given data type. Any type without a branch
		/// here, arrays and quantities included, returns the value unchanged.
		/// </summary>
		public static Object ConvertValueToOriginalDataType(Object value, QueryDataTypes dataType) 
		{
			// These are reference comparisons; they work only because every instance is one of the
			// static fields and no others can be made.
			if (dataType == QueryDataTypes.BIGINT) 
			{
				return Convert.ToInt64(value);
			}
			else if (dataType == QueryDataTypes.BOOLEAN) 
			{
				return Convert.ToBoolean(value);
			}
			else if (dataType == QueryDataTypes.DATE 
				|| dataType == QueryDataTypes.TIME 
				|| dataType == QueryDataTypes.TIMESTAMP) 
			{
				// DATE, TIME and TIMESTAMP all become DateTime, so a TIME value still carries a
				// date part.
				return Convert.ToDateTime(value);
			}
			else if (dataType == QueryDataTypes.DOUBLE) 
			{
				return Convert.ToDouble(value);
			}
			else if (dataType == QueryDataTypes.FLOAT) 
			{
				return Convert.ToSingle(value);
			}
			else if (dataType == QueryDataTypes.INTEGER) 
			{
				return Convert.ToInt32(value);
			}
			else if (dataType == QueryDataTypes.SMALLINT) 
			{
				return Convert.ToInt16(value);
			}
			else if (dataType == QueryDataTypes.TINYINT) 
			{
				// TINYINT maps to a signed byte, so the range is -128 to 127; for example, 200
				// throws OverflowException.
				return Convert.ToSByte(value);
			}
            else if (dataType == QueryDataTypes.VARCHAR
                || dataType == QueryDataTypes.NVARCHAR)
			{
				// Convert.ToString returns an empty string for null, so a null value becomes empty
				// here rather than staying null.
				return Convert.ToString(value);
			}
			else 
			{
				return value;
			}
		}
    }

	/// <summary>
	/// Key kind of an entity; equality uses ordinal string comparison of the name.
	/// </summary>
	public sealed class EntityKeyType : IEquatable<EntityKeyType>
	{
		public static readonly EntityKeyType PRIMARY = new EntityKeyType("PRIMARY");
		public static readonly EntityKeyType NATURAL = new EntityKeyType("NATURAL");
		public static readonly EntityKeyType FOREIGN = new EntityKeyType("FOREIGN");

		private readonly String m_entityKeyType;

		private EntityKeyType(String entityKeyType) 
		{
			m_entityKeyType = entityKeyType;
		}

		// Overriden from the base type Object

		/// <summary>
		/// Determines whether a specified object is the same as this instance of EntityKeyType.
		/// </summary>
		/// <param name="obj">The object that should be tested for equality with this operator - the other object.</param>
		/// <returns>Returns true if the other object and this instance of EntityKeyType are equal, and returns false otherwise.</returns>
		public override Boolean Equals(Object obj) 
		{
			EntityKeyType entityKeyType = obj as EntityKeyType;
			if (entityKeyType == null) 
			{
				return false;
			}
			return entityKeyType.m_entityKeyType == m_entityKeyType;
		}

		#region IEquatable<EntityKeyType> Members

		public Boolean Equals(EntityKeyType other)
		{
			if (other == null)
			{
				return false;
			}
			return other.m_entityKeyType == m_entityKeyType;
		}

		#endregion

        /// <summary>
        /// Returns the hash code of this instance of EntityKeyType.
        /// </summary>
        /// <returns>The hash code of this instance of EntityKeyType.</returns>
		public override int GetHashCode()
		{
			return m_entityKeyType.GetHashCode();
		}

        [UsedByDog]
        public Int32 CompareTo(Object obj)
        {
            EntityKeyType otherEkt = obj as EntityKeyType;
            if (otherEkt == null)
                throw new ArgumentException(ResourceHelper.Exception_InvalidComparison("EntityKeyType"),"obj");

            return m_entityKeyType.CompareTo(otherEkt.m_entityKeyType);
        }

        /// <summary>
        /// Returns the string representation of this EntityKeyType.
        /// </summary>
        /// <returns>The string representation of this EntityKeyType.</returns>
        public override String ToString()
        {
            return m_entityKeyType;
        }
    }

	/// <summary>
	/// Entity modifier with value equality on its name; only the three static instances can exist.
	/// </summary>
	public sealed class EntityModifier : IEquatable<EntityModifier>
	{
		public static readonly EntityModifier ABSTRACT = new EntityModifier("ABSTRACT");
		public static readonly EntityModifier FINAL = new EntityModifier("FINAL");
		public static readonly EntityModifier INSTANTIABLE = new EntityModifier("INSTANTIABLE");

		private readonly String m_modifier;

		private EntityModifier(String modifier) 
		{
			m_modifier = modifier;
		}

		// Overriden from the base type Object

		/// <summary>
		/// Determines whether a specified object is the same as this instance of EntityModifier.
		/// </summary>
		/// <param name="obj">The object that should be tested for equality with this operator - the other object.</param>
		/// <returns>Returns true if the other object and this instance of EntityModifier are equal, and returns false otherwise.</returns>
		public override Boolean Equals(Object obj) 
		{
			EntityModifier entityModifier = obj as EntityModifier;
			if (entityModifier == null) 
			{
				return false;
			}
			return entityModifier.m_modifier == m_modifier;
		}

		#region IEquatable<EntityModifier> Members

		public Boolean Equals(EntityModifier other)
		{
			if (other == null)
			{
				return false;
			}
			return other.m_modifier == m_modifier;
		}

		#endregion

        /// <summary>
        /// Returns the hash code of this instance of EntityModifier.
        /// </summary>
        /// <returns>The hash code of this instance of EntityModifier.</returns>
		public override int GetHashCode() 
		{
			return this.m_modifier.GetHashCode();
		}

        /// <summary>
        /// Returns the string representation of this EntityModifier.
        /// </summary>
        /// <returns>The string representation of this EntityModifier.</returns>
		public override String ToString() 
		{
			return m_modifier;
		}
    }

	/// <summary>
	/// Optionality with value equality on its name; only the three static instances can exist.
	/// </summary>
	public sealed class Optionality : IEquatable<Optionality>
	{
		public static readonly Optionality OPTIONAL = new Optionality("OPTIONAL");
		public static readonly Optionality MANDATORY = new Optionality("MANDATORY");
		public static readonly Optionality RECOMMENDED = new Optionality("RECOMMENDED");

		private readonly String m_optionality;

		private Optionality(String optionality) 
		{
			m_optionality = optionality;
		}

		#region Overrides from Object

		/// <summary>
		/// Determines whether a specified object is the same as this instance of Optionality.
		/// </summary>
		/// <param name="obj">The object that should be tested for equality with this operator - the other object.</param>
		/// <returns>Returns true if the other object and this instance of Optionality are equal, and returns false otherwise.</returns>
		public override Boolean Equals(Object obj) 
		{
			Optionality queryOptionality = obj as Optionality;

			if (queryOptionality == null) 
			{
				return false;
			}
			return queryOptionality.m_optionality == m_optionality;
		}

        /// <summary>
        /// Returns the hash code of this instance of Optionality.
        /// </summary>
        /// <returns>The hash code of this instance of Optionality.</returns>
		public override int GetHashCode() 
		{
			return this.m_optionality.GetHashCode();
		}

		#endregion

        /// <summary>
        /// Returns the string representation of this Optionality.
        /// </summary>
        /// <returns>The string representation of this Optionality.</returns>
		public override String ToString() 
		{
			return this.m_optionality;
		}

		#region IEquatable<Optionality> Members

		public Boolean Equals(Optionality other)
		{
			if (other == null)
			{
				return false;
			}
			return other.m_optionality == m_optionality;
		}

		#endregion

		/// <summary>
		/// For an Optionality argument this compares the two names. For any other argument, the
		/// argument itself is passed to String.CompareTo.
		/// </summary>
		public Int32 CompareTo(object obj)
		{
			Optionality otherOptionality = obj as Optionality;
			return m_optionality.CompareTo(otherOptionality != null ? otherOptionality.m_optionality : obj);
		}
    }

	/// <summary>
	/// Predicate operator that pairs a stable name, returned by ToString and used for equality,
	/// with the text emitted into the query, returned by Sql.
	/// </summary>
	public sealed class PredicateOperator
	{
		public static readonly PredicateOperator EQUAL_TO = new PredicateOperator("EQUAL_TO", "=");
		public static readonly PredicateOperator NOT_EQUAL_TO = new PredicateOperator("NOT_EQUAL_TO", "!=");
		public static readonly PredicateOperator LESS_THAN = new PredicateOperator("LESS_THAN", "<");
		public static readonly PredicateOperator LESS_THAN_OR_EQUAL_TO = new PredicateOperator("LESS_THAN_OR_EQUAL_TO", "<=");
		public static readonly PredicateOperator GREATER_THAN_OR_EQUAL_TO = new PredicateOperator("GREATER_THAN_OR_EQUAL_TO", ">=");
		public static readonly PredicateOperator GREATER_THAN = new PredicateOperator("GREATER_THAN", ">");
		public static readonly PredicateOperator BETWEEN = new PredicateOperator("BETWEEN", "BETWEEN");
		public static readonly PredicateOperator NOT_BETWEEN = new PredicateOperator("NOT_BETWEEN", "NOT BETWEEN");
		public static readonly PredicateOperator LIKE = new PredicateOperator("LIKE", "LIKE");
		public static readonly PredicateOperator NOT_LIKE = new PredicateOperator("NOT_LIKE", "NOT LIKE");
		public static readonly PredicateOperator IS_NULL = new PredicateOperator("IS_NULL", "IS NULL");
		public static readonly PredicateOperator IS_NOT_NULL = new PredicateOperator("IS_NOT_NULL", "IS NOT NULL");
		public static readonly PredicateOperator IN = new PredicateOperator("IN", "IN");
		public static readonly PredicateOperator NOT_IN = new PredicateOperator("NOT_IN", "NOT IN");
		public static readonly PredicateOperator SIMILAR_TO = new PredicateOperator("SIMILAR_TO", "SIMILAR TO");
		public static readonly PredicateOperator NOT_SIMILAR_TO = new PredicateOperator("NOT_SIMILAR_TO", "NOT SIMILAR TO");
        /// <summary>
        /// The Sql text here is the same as the name.
        /// </summary>
        public static readonly PredicateOperator STARTS_WITH = new PredicateOperator("STARTS_WITH", "STARTS_WITH");
		
		public static readonly PredicateOperator ALL = new PredicateOperator("ALL", "ALL");
		public static readonly PredicateOperator ANY = new PredicateOperator("ANY", "ANY");
		public static readonly PredicateOperator SOME = new PredicateOperator("SOME", "SOME");
		public static readonly PredicateOperator EXISTS = new PredicateOperator("EXISTS", "EXISTS");
        /// <summary>
        /// This field is never assigned, so it stays null.
        /// </summary>
        public static readonly PredicateOperator ENDS_WITH;

		private readonly String m_predicateOperator;
		private readonly String m_sql;

		private PredicateOperator(String predicatOperator, String sql) 
		{
			m_predicateOperator = predicatOperator;
			m_sql = sql;
		}

		/// <summary>
		/// Returns the NuQuery SQL string representation for this predicate operator.
		/// </summary>
		public String Sql 
		{
			get 
			{
				return m_sql;
			}
		}

		/// <summary>
		/// Returns the string representation of this PredicateOperator.
		/// </summary>
		public override String ToString() 
		{
			return m_predicateOperator;
		}

		/// <summary>
		/// Determines whether a specified object is the same as this instance of PredicateOperator.
		/// </summary>
		/// <param name="obj">The object that should be tested for equality with this operator - the other object.</param>
		/// <returns>Returns true if the other object and this instance of PredicateOperator are equal, and returns false otherwise.</returns>
		public override Boolean Equals(Object obj) 
		{
			PredicateOperator predOp = obj as PredicateOperator;

			if (predOp == null) 
			{
				return false;
			}
			// Compares against the other operator's ToString, which is its name, so the Sql text
			// never affects equality.
			return predOp.ToString().Equals(m_predicateOperator);
		}

        /// <summary>
        /// Returns the hash code of this instance of PredicateOperator.
        /// </summary>
        /// <returns>The hash code of this instance of PredicateOperator.</returns>
		public override int GetHashCode() 
		{
			return m_predicateOperator.GetHashCode();
		}
    }

	/// <summary>
	/// Pseudo-column usable as an operand; its Sql text is the same as its name.
	/// </summary>
	public sealed class NonAttributeType
	{
		public static readonly NonAttributeType ROWNUM = new NonAttributeType("ROWNUM");

		private readonly String m_nonAttributeType;

		/// <summary>
        /// Constructs a new NonAttributeType with the specified decleration string.
		/// </summary>
		/// <param name="nonAttributeType">The decleration string that should be used with this NonAttributeType.</param>
		private NonAttributeType(String nonAttributeType) 
		{
			this.m_nonAttributeType = nonAttributeType;
		}

		/// <summary>
		/// Returns the SQL serural for this NonAttributeType.
		/// </summary>
		internal String Sql 
		{
			get 
			{
				return this.m_nonAttributeType;
			}
		}

		/// <summary>
		/// Returns the string representation of this NonAttributeType.
		/// </summary>
		public override String ToString() 
		{
			return this.m_nonAttributeType;
		}

		/// <summary>
		/// Determines whether a specified object is the same as this instance of NonAttributeType.
		/// </summary>
		/// <param name="obj">The object that should be tested for equality with this operator - the other object.</param>
		/// <returns>Returns true if the other object and this instance of NonAttributeType are equal, and returns false otherwise.</returns>
		public override Boolean Equals(Object obj)
		{
			NonAttributeType nonAttributeType = obj as NonAttributeType;
			
			if (nonAttributeType == null) 
			{
				return false;
			}
			return nonAttributeType.ToString().Equals(m_nonAttributeType);
		}

        /// <summary>
        /// Returns the hash code of this instance of NonAttributeType.
        /// </summary>
        /// <returns>The hash code of this instance of NonAttributeType.</returns>
		public override int GetHashCode() 
		{
			return m_nonAttributeType.GetHashCode();
		}
    }

	/// <summary>
	/// Logical connective; its Sql text is the same as its name.
	/// </summary>
	public sealed class LogicalOperator
	{
		public static readonly LogicalOperator AND = new LogicalOperator("AND");
		public static readonly LogicalOperator OR = new LogicalOperator("OR");

		private readonly String m_logicalOperator;

		private LogicalOperator(String logicalOperator) 
		{
			m_logicalOperator = logicalOperator;
		}

		/// <summary>
		/// Returns the NuQuery SQL string representation of this LogicalOperator.
		/// </summary>
		internal String Sql 
		{
			get 
			{
				return m_logicalOperator;
			}
		}

		/// <summary>
		/// Returns the string representation of this LogicalOperator.
		/// </summary>
		/// <returns>The string representation of this LogicalOperator.</returns>
		public override String ToString() 
		{
			return this.m_logicalOperator;
		}

		/// <summary>
		/// Determines whether a specified object is the same as this instance of LogicalOperator.
		/// </summary>
		/// <param name="obj">The object that should be tested for equality with this operator - the other object.</param>
		/// <returns>Returns true if the other object and this instance of Logical Operator are equal, and returns false otherwise.</returns>
		public override Boolean Equals(Object obj)
		{
			LogicalOperator logicalOperator = obj as LogicalOperator;

			if (logicalOperator == null) 
			{
				return false;
			}
			return logicalOperator.m_logicalOperator.Equals(m_logicalOperator);
		}

        /// <summary>
        /// Returns the hash code of this instance of LogicalOperator.
        /// </summary>
        /// <returns>The hash code of this instance of LogicalOperator.</returns>
		public override int GetHashCode() 
		{
			return m_logicalOperator.GetHashCode();
		}
    }

	/// <summary>
	/// Join kind that keeps a stable name apart from the SQL keywords; for example, LEFT_OUTER_JOIN
	/// emits "LEFT OUTER JOIN".
	/// </summary>
	public sealed class JoinType
	{
		public static readonly JoinType NATURAL_JOIN = new JoinType("NATURAL_JOIN", "NATURAL JOIN");
        [UsedByDog]
		public static readonly JoinType INNER_JOIN = new JoinType("INNER_JOIN", "INNER JOIN");
		public static readonly JoinType LEFT_OUTER_JOIN = new JoinType("LEFT_OUTER_JOIN", "LEFT OUTER JOIN");
        [UsedByDog]
		public static readonly JoinType RIGHT_OUTER_JOIN = new JoinType("RIGHT_OUTER_JOIN", "RIGHT OUTER JOIN");

		private readonly String m_joinType;
		private readonly String m_sql;

		private JoinType(String joinType, String sql) 
		{
			m_joinType = joinType;
			m_sql = sql;
		}

		/// <summary>
		/// Returns the NuQuery SQL string representation of this JoinType.
		/// </summary>
		public String Sql 
		{
			get 
			{
				return m_sql;
			}
		}
		
		/// <summary>
		/// Returns the string representation of this JoinType.
		/// </summary>
		/// <returns>The string representation of this JoinType.</returns>
		public override string ToString() 
		{
			return m_joinType;
		}

		/// <summary>
		/// Determines whether a specified object is the same as this instance of JoinType.
		/// </summary>
		/// <param name="obj">The object that should be tested for equality with this operator - the other object.</param>
		/// <returns>Returns true if the other object and this instance of JoinType are equal, and returns false otherwise.</returns>
		public override Boolean Equals(Object obj) 
		{
			JoinType joinType = obj as JoinType;

			if (joinType == null) 
			{
				return false;
			}
			return joinType.m_joinType.Equals(m_joinType);
		}

        /// <summary>
        /// Returns the hash code of this instance of JoinType.
        /// </summary>
        /// <returns>The hash code of this instance of JoinType.</returns>
		public override int GetHashCode() 
		{
			return m_joinType.GetHashCode();
		}
    }

	/// <summary>
	/// Shape of a conditional node in a filter tree, with value equality on its name.
	/// </summary>
	public sealed class ConditionalType
	{
		public static readonly ConditionalType NOT_CONDITIONAL = new ConditionalType("NOT_CONDITIONAL");
		public static readonly ConditionalType BINARY_CONDITIONAL = new ConditionalType("BINARY_CONDITIONAL");
		public static readonly ConditionalType PREDICATE = new ConditionalType("PREDICATE");
		public static readonly ConditionalType BINARY_PREDICATE = new ConditionalType("BINARY_PREDICATE");
		public static readonly ConditionalType TRINARY_PREDICATE = new ConditionalType("TRINARY_PREDICATE");

		private readonly String m_conditionalType;

		private ConditionalType(String conditionalType) 
		{
			m_conditionalType = conditionalType;
		}

		/// <summary>
		/// Determines whether a specified object is the same as this instance of ConditionalType.
		/// </summary>
		/// <param name="obj">The object that should be tested for equality with this operator - the other object.</param>
		/// <returns>Returns true if the other object and this instance of ConditionalType are equal, and returns false otherwise.</returns>
		public override Boolean Equals(Object obj) 
		{
			ConditionalType conditionalType = obj as ConditionalType;

			if (conditionalType == null) 
			{
				return false;
			}
			return conditionalType.m_conditionalType.Equals(m_conditionalType);
		}

        /// <summary>
        /// Returns the hash code of this instance of ConditionalType.
        /// </summary>
        /// <returns>The hash code of this instance of ConditionalType.</returns>
		public override int GetHashCode() 
		{
			return m_conditionalType.GetHashCode();
		}

        /// <summary>
        /// Returns the string representation of this ConditionalType.
        /// </summary>
        /// <returns>The string representation of this ConditionalType.</returns>
		public override String ToString() 
		{
			return m_conditionalType;
		}
    }

	/// <summary>
	/// Float value tagged with a unit; instances sort by unit first and then by value.
	/// </summary>
	public class FloatQuantity : IComparable
	{
		private IUnit m_unit;
		private float m_value;

        public FloatQuantity(IUnit unit, float value)
		{
			m_unit = unit;
            m_value = value;
		}

		/// <summary>
		/// Compares an instance of the FloatQuantity class to the another FloatQuantity.
		/// </summary>
		/// <param name="obj">FloatQuantity to compare to.</param>
		/// <returns>Returns an integer indicating the lexical order of the FloatQuantity objects.</returns>
		public virtual Int32 CompareTo(Object obj)
		{
			// The direct cast throws InvalidCastException for another type. Equals is not
			// overridden here, so the early exit returns 0 only when comparing with the same
			// reference.
			FloatQuantity floatQuantity = (FloatQuantity) obj;
            if(Equals(obj))
            {
                return 0;
            }
			// The unit decides the order first, so 1 of one unit and 5 of another sort by unit,
			// not by magnitude.
			Int32 returnCompare = m_unit.CompareTo(floatQuantity.m_unit);

            if(returnCompare == 0)
            {
                returnCompare = m_value.CompareTo(floatQuantity.m_value);
            }

            return returnCompare;
		}
    }

	/// <summary>
	/// Double value tagged with a unit; instances sort by unit first and then by value.
	/// </summary>
	public class DoubleQuantity : IComparable
	{
		private IUnit m_unit;
		private double m_value;

        public DoubleQuantity(IUnit unit, double value)
		{
			m_unit = unit;
            m_value = value;
		}

		/// <summary>
		/// Compares an instance of the DoubleQuantity class to the another DoubleQuantity.
		/// </summary>
		/// <param name="obj">DoubleQuantity to compare to.</param>
		/// <returns>Returns an integer indicating the lexical order of the DoubleQuantity objects.</returns>
		public virtual Int32 CompareTo(Object obj)
		{
			// The direct cast throws InvalidCastException for another type. The Equals check
			// catches only the same reference.
			DoubleQuantity doubleQuantity = (DoubleQuantity) obj;
            if(Equals(obj))
            {
                return 0;
            }
            Int32 returnCompare = m_unit.CompareTo(doubleQuantity.m_unit); // note: needed to make DoubleQuantities sortable
						
			if (returnCompare == 0) 
			{	        
				returnCompare = m_value.CompareTo(doubleQuantity.m_value);  
			}
			
			return returnCompare;
		}
    }

	/// <summary>
	/// Unit plus a series of doubles; sorts by unit, then by length, then element by element.
	/// </summary>
	public class DoubleQuantitySeries : IComparable
	{
		private IUnit m_unit;
		private Double[] m_values;

        public DoubleQuantitySeries(IUnit unit, Double[] values)
		{
            m_unit = unit;
			m_values = values;
            
		}

		/// <summary>
		/// Compares an instance of the DoubleQuantitySeries class to the another DoubleQuantitySeries.
		/// </summary>
		/// <param name="obj">DoubleQuantitySeries to compare to.</param>
		/// <returns>Returns an integer indicating the lexical order of the DoubleQuantitySeries objects.</returns>
		public virtual Int32 CompareTo(Object obj)
		{
            DoubleQuantitySeries doubleQuantitySeries = (DoubleQuantitySeries)obj;
            // A null unit or null values array throws NullReferenceException here or below.
            Int32 returnCompare = m_unit.CompareTo(doubleQuantitySeries.m_unit); // note: needed to make DoubleQuantities sortable
            
			if (returnCompare == 0) 
			{
                // A shorter series always sorts first whatever its contents; for example, [9]
                // comes before [1, 2].
                if (m_values.Length < doubleQuantitySeries.m_values.Length)
                {
                    return -1;
                } 
                else if (m_values.Length > doubleQuantitySeries.m_values.Length)
                {
                   return 1; 
                } 
                // The first differing element decides; equal-length series with all elements equal
                // return 0.
                for(int i=0;i<m_values.Length;i++)
                {
                    returnCompare = m_values[i].CompareTo(doubleQuantitySeries.m_values[i]);
                    if(returnCompare != 0)
                    {
                        break;
                    }
                }
			}
			
			return returnCompare;
		}
    }

	/// <summary>
	/// Unit plus a series of floats; it sorts like DoubleQuantitySeries.
	/// </summary>
	public class FloatQuantitySeries : IComparable
	{
		private readonly IUnit m_unit;
		private readonly Single[] m_values;

		/// <summary>
		/// nullValue is accepted but not stored.
		/// </summary>
		public FloatQuantitySeries(IUnit unit, Single[] values, Single nullValue)
		{
            m_unit = unit;
			m_values = values;
            
		}

		/// <summary>
		/// Compares an instance of the FloatQuantitySeries class to the another FloatQuantitySeries.
		/// </summary>
		/// <param name="obj">FloatQuantitySeries to compare to.</param>
		/// <returns>Returns an integer indicating the lexical order of the FloatQuantitySeries objects.</returns>
		public virtual Int32 CompareTo(Object obj)
		{
			FloatQuantitySeries floatQuantitySeries = (FloatQuantitySeries) obj;
			Int32 returnCompare = m_unit.CompareTo(floatQuantitySeries.m_unit); // note: needed to make FloatQuantities sortable
			
			if (returnCompare == 0) 
			{
                // A shorter series always sorts first whatever its contents.
                if (m_values.Length < floatQuantitySeries.m_values.Length)
                {
                    return -1;
                } 
                else if (m_values.Length > floatQuantitySeries.m_values.Length)
                {
                   return 1; 
                } 
                for(int i=0;i<m_values.Length;i++)
                {
                    returnCompare = m_values[i].CompareTo(floatQuantitySeries.m_values[i]);
                    if(returnCompare != 0)
                    {
                        break;
                    }
                }
			}
			
			return returnCompare;
		}
    }

    /// <summary>
    /// Min and max occurrence count. Int32.MaxValue stands for an unbounded maximum.
    /// </summary>
    public sealed class Cardinality
	{
		public static readonly Int32 MORE = Int32.MaxValue;
		
		public static readonly Cardinality ONE = new Cardinality(1, 1);
		public static readonly Cardinality ONE_OR_MORE = new Cardinality(1, MORE);
		public static readonly Cardinality ZERO_OR_ONE = new Cardinality(0, 1);
		public static readonly Cardinality ZERO_OR_MORE = new Cardinality(0, MORE);

		public Int32 MinValue { get; }
		public Int32 MaxValue { get; }

		private Cardinality(Int32 minValue, Int32 maxValue) 
		{
			MinValue = minValue;
			MaxValue = maxValue;
		}

		// ================================================================
		// Instance Methods
		// ================================================================
		/// <summary>
		/// Determines whether a specified object is the same as this instance of Cardinality.
		/// </summary>
		/// <param name="obj">The object that should be tested for equality with this operator - the other object.</param>
		/// <returns>Returns true if the other object and this instance of Cardinality are equal, and returns false otherwise.</returns>
		public override Boolean Equals(Object obj) 
		{
			Cardinality queryCardinality = obj as Cardinality;
			if (queryCardinality == null) 
			{
				return false;
			}
			return (queryCardinality.MinValue == MinValue && queryCardinality.MaxValue == MaxValue);
		}

		/// <summary>
		/// Returns the shared instance for common ranges and a new instance otherwise. A negative
		/// minimum is clamped to 0; a negative maximum is read as unbounded only when min is 0 or
		/// 1.
		/// </summary>
		public static Cardinality GetCardinality(Int32 minValue, Int32 maxValue) 
		{
			if (minValue < 0) 
			{
			 	minValue = 0;
			}
			if (minValue == 0) 
			{
				if (maxValue < 0) 
				{
					return ZERO_OR_MORE;
				}
				else if (maxValue == MORE) 
				{
				 	return ZERO_OR_MORE;
				}
				else if (maxValue == 1)	
				{
				 	return ZERO_OR_ONE;
				}
			}
			if (minValue == 1) 
			{
				if (maxValue < 0) 
				{
					return ONE_OR_MORE;
				}
				else if (maxValue == MORE) 
				{
				 	return ONE_OR_MORE;
				}
				else if (maxValue == 1)	
				{
				 	return ONE;
				}
			}
			// Other ranges, for example (2, 5) or (0, -3) after no match, get a fresh instance, so
			// compare them with Equals rather than by reference.
			return new Cardinality(minValue, maxValue);
		}

        /// <summary>
        /// Returns the hash code of this instance of Cardinality.
        /// </summary>
        /// <returns>The hash code of this instance of Cardinality.</returns>
		public override int GetHashCode() 
		{
			// The sum can overflow and wrap for MORE plus 1 without throwing in the default
			// unchecked context. Pairs with equal sums, such as (0, 1) and (1, 0), share a hash.
			return MinValue + MaxValue;
		}
    }
						
}
