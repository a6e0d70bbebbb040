/*
 * Select-list description: all attributes or the chosen operands, a distinct flag, a settable top
 * count, and SQL text.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IAttributeExpression
  {
    bool AllAttributes { get; }

    bool Distinct { get; }

    int TopValue { get; set; }

    IOperand[] SelectedOperands { get; }
    
    string Sql { get; }
  }
}
