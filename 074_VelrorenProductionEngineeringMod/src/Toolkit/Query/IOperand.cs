/*
 * Common members of query operands: data type, type name, operand kind and SQL text.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IOperand
  {
    QueryDataTypes DataType { get; }

    string DataTypeName { get; }

    OperandType OperandType { get; }
    
    string Sql { get; }
  }
}
