using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  /// <summary>
  /// A <c>ConstrainedTableReference</c> represents the act of joining relation instances together in some specific
  /// <a href="http://dictionary.infoplease.com/cgi-bin/fd?va=combination&hi=0&hil=combination&fp=0">combination</a>.
  /// Joins are performed as defined by the <c>Joins</c> class.
  /// </summary>
  public interface IConstrainedTableReference : ITableReference
  {
    /// <summary>
    /// Columns exposed by the constrained reference.
    /// </summary>
    IList<IOperand> Attributes { get; }

    /// <summary>
    /// Represents the underlying query entity.
    /// </summary>
    ISimpleTableReference TableReference { get; }

    /// <summary>
    /// Conditions applied to the underlying table.
    /// </summary>
    IConditional Constraints { get; }
  }


}
