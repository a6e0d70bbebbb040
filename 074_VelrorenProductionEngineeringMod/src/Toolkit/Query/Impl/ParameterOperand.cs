/*
 * Represents a positional query parameter that writes itself into SQL as a parameter name derived
 * from its position. It can also be ordered and compared against other parameter operands. The Sql
 * property and the one-argument GetSql both delegate to the four-argument GetSql with no
 * connection, schema or bindings. Comparison orders by position first, then by data type name, and
 * Equals plus all the operators route through CompareTo.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl {
	using global::System;
	using global::System.Text;

	using global::System.Data;

	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryFormation;

	public class ParameterOperand : ValueTypeOperand, IParameterOperand, IValueTypeOperand, IOperand, IComparable {
		private int m_position; 
		private QueryDataTypes m_dataType;
		private int m_MaximumSize;
		/// <summary>
		/// Data type and maximum size keep their default values unless the longer constructors
		/// supply them, and each constructor chains to the shorter one so the position is always
		/// set.
		/// </summary>
		public ParameterOperand(int pos){
			m_position = pos;
		}

		public ParameterOperand(int pos, QueryDataTypes dataType) : this(pos) {
			m_dataType = dataType;
		}

		public ParameterOperand(int pos, QueryDataTypes dataType, int maximumSize) : this(pos, dataType) {
			m_MaximumSize = maximumSize;
		}

		public int Position {
			get { return m_position; }
		}

		public override QueryDataTypes DataType {
			get { return m_dataType; }
		}

		public override OperandType OperandType {
			get { return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.OperandType.PARAMETER_OPERAND; }
		}

		public override string DataTypeName {
			get {
				if (DataType != null)
					return DataType.ToString();

				return null;
			}
		}

		public int MaximumSize {
			get {
				return m_MaximumSize;
			}
		}

		public override string Sql {
			get {
				StringBuilder strBuilder = new StringBuilder();
				GetSql( strBuilder );
				return strBuilder.ToString();
			}
		}

		internal override void GetSql( StringBuilder strBuilder ) {
			this.GetSql( strBuilder, null, null, null );
		}

		internal override void GetSql( StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings ) {
			// Position 3 gives the base name "p3", which ParameterBuilder turns into a name using
			// the given connection; one space on each side lets the text sit between other SQL
			// tokens.
			strBuilder.AppendFormat( " {0} ", ParameterBuilder.GetParameterName( string.Format( "p{0}", Position ), connection ) );
		}

		public override int CompareTo( object obj ) {
			IParameterOperand paramOp = obj as IParameterOperand;
			if( paramOp != null ) {
				int i = Position.CompareTo( paramOp.Position );
				if( i == 0 ) {
					return DataTypeName.CompareTo( paramOp.DataTypeName );
				}
				return i;
			}
			// Anything that is not an IParameterOperand, null included, makes the comparison throw
			// instead of returning an ordering.
			throw new ArgumentException( ResourceHelper.Exception_InvalidComparison( "IParameterOperand" ), "obj" );
		}

		public override bool Equals( object obj ) {
			// This check keeps Equals from reaching the throwing path of CompareTo for other types
			// or null.
			if( !( obj is IParameterOperand ) ) return false;
			return CompareTo( obj ) == 0;
		}

		public override int GetHashCode() {
			// Hashing only the position stays consistent with Equals, because operands that
			// compare equal share a position.
			return Position.GetHashCode();
		}

		public static bool operator == ( ParameterOperand op1, ParameterOperand op2 ) {

			// The casts to object force a reference comparison, which avoids recursing into this
			// operator, and two nulls count as equal.
			if( ( object ) op1 == ( object ) op2 ) return true;
			if( ( object ) op1 == null || ( object ) op2 == null ) return false;
			return op1.CompareTo( op2 ) == 0;
		}

		public static bool operator != ( ParameterOperand op1, ParameterOperand op2 ) {
			return !( op1 == op2 );
		}

		public static bool operator < ( ParameterOperand op1, ParameterOperand op2 ) {
			// Unlike ==, the ordering operators reject null operands.
			if( ( object ) op1 == null ) throw new ArgumentNullException( "op1" );
			if( ( object ) op2 == null ) throw new ArgumentNullException( "op2" );
			return op1.CompareTo( op2 ) < 0;
		}

		public static bool operator > ( ParameterOperand op1, ParameterOperand op2 ) {
			if( ( object ) op1 == null ) throw new ArgumentNullException( "op1" );
			if( ( object ) op2 == null ) throw new ArgumentNullException( "op2" );
			return op1.CompareTo( op2 ) > 0;
		}

	}
}
