/*
 * Common base of query statements: SQL text, statement type and parameter operands.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{

  public interface IStructuredQuery
  {
    string Sql { get; }

    StructuredQueryType Type { get; }
    
    global::System.Collections.Generic.IList<IParameterOperand> Parameters { get; }
  }
}
