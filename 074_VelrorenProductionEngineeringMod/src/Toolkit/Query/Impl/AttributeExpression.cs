using System;
using System.Text;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
  /// <summary>
  /// Provides a representation of a SELECT clause. An SELECT clause is represented by an IAttributeExpression.
  /// </summary>
  public class AttributeExpression : IAttributeExpression
  {
    #region Private Members

    private bool m_allAttr;
    private bool m_distinct;
    private IOperand[] m_selOprds;
    private int m_topValue;

    #endregion

    private Velroren.Production.Engineering.CommonInterfaces.IDatabaseService _databaseService;

    private Velroren.Production.Engineering.CommonInterfaces.IDatabaseService DatabaseService
    {
      get
      {
        // Fetched from the service directory on first use and cached for the lifetime of this
        // expression.
        return _databaseService ?? (_databaseService = Model.Infrastructure.Basics.ServiceDirectory.GetService<Velroren.Production.Engineering.CommonInterfaces.IDatabaseService>());
      }
    }

    #region Constructors

    /// <summary>
    /// Creates an empty AttributeExpression instance.
    /// </summary>
    public AttributeExpression()
    { }

    /// <summary>
    /// Constructor to initialize an AttributeExpression instance with no top value.
    /// </summary>
    /// <param name="allAttr">Specifies whether the SELECT should return all attributes or not.</param>
    /// <param name="distinct">Specifies whether the expression needs to have DISTINCT modifier.</param>
    /// <param name="selOprds">Specifies the attributes to be selected.</param>
    /// <exception cref="ArgumentException">An ArgumentException is thrown if the input expression contains SetFunctionOperand on 
    /// one side and ScalarFunctionOperand or AttributeOperand or ValueOperand on the other side.</exception>
    /// <exception cref="ArgumentException">An ArgumentException is thrown if distinct is true and if input expression contains SetFunctionOperand.</exception>
    /// <exception cref="ArgumentException">An ArgumentException is thrown if the input expression contains any operand other than AttributeOperand, 
    /// SetFunctionOperand, ScalarFunctionOperand, ValueOperand.</exception>
    public AttributeExpression(
      bool allAttr,
      bool distinct,
      IOperand[] selOprds
      )
      : this(allAttr, distinct, 0, selOprds)
    { }

    /// <summary>
    /// Constructor to initialize AttributeExpression instance. 
    /// </summary>
    /// <param name="allAttr">Specifies whether the SELECT should return all attributes or not.</param>
    /// <param name="distinct">Specifies whether the expression needs to have DISTINCT modifier.</param>
    /// <param name="top">Specifies the top value indicating maximum number of rows to return.</param>
    /// <param name="selOprds">Specifies the attributes to be selected.</param>
    /// <exception cref="ArgumentException">An ArgumentException is thrown if the input expression contains SetFunctionOperand on 
    /// one side and ScalarFunctionOperand or AttributeOperand or ValueOperand on the other side.</exception>
    /// <exception cref="ArgumentException">An ArgumentException is thrown if distinct is true and if input expression contains SetFunctionOperand.</exception>
    /// <exception cref="ArgumentException">An ArgumentException is thrown if the input expression contains any operand other than AttributeOperand, 
    /// SetFunctionOperand, ScalarFunctionOperand, ValueOperand.</exception>
    public AttributeExpression(
      bool allAttr,
      bool distinct,
      int top,
      IOperand[] selOprds
      )
    {
      this.m_allAttr = allAttr;
      this.m_distinct = distinct;
      this.m_topValue = top;
      this.m_selOprds = selOprds;

      // A null operand list means SELECT *, whatever allAttr says, and validation is skipped.
      if (selOprds == null)
      {
        this.m_allAttr = true;
        return;
      }

      ValidateOperands();
    }

    #endregion

    /// <summary>
    /// Throws on the first offending operand, so a set function mixed with any other operand, or
    /// with DISTINCT, is rejected whatever the order.
    /// </summary>
    private void ValidateOperands()
    {
      int countSetFunction = 0, countOtherFunction = 0;
      foreach (IOperand oprd in this.m_selOprds)
      {
        // Checking if the input expression does not have both SetFunctionOperands 
        // and ScalarFunctionOperand or AttributeOperand or ValueOperand 
        if (oprd.OperandType.Equals(OperandType.SET_FUNCTION_OPERAND))
          ++countSetFunction;
        else
          ++countOtherFunction;

        if (countSetFunction > 0)
          if (countOtherFunction > 0 || this.m_distinct)
            throw new ArgumentException(ResourceHelper.Exception_InvalidOperandType(oprd.OperandType.ToString(), "ATTRIBUTE EXPRESSION"));

        if (
          !oprd.OperandType.Equals(OperandType.ATTRIBUTE_OPERAND)
          && !oprd.OperandType.Equals(OperandType.SET_FUNCTION_OPERAND)
          && !oprd.OperandType.Equals(OperandType.SCALAR_FUNCTION_OPERAND)
          && !oprd.OperandType.Equals(OperandType.VALUE_OPERAND)
          )
          throw new ArgumentException(ResourceHelper.Exception_InvalidOperandType(oprd.OperandType.ToString(), "ATTRIBUTE EXPRESSION"));
      }
    }

    #region IAttributeExpression Members

    /// <summary>
    /// Specifies whether the SELECT has a DISTINCT modifier or not.
    /// </summary>
    public bool Distinct // read-only
    {
      get
      {
        return m_distinct;
      }
    }

    /// <summary>
    /// Specifies whether the SELECT returns all attributes or not.
    /// </summary>
    public bool AllAttributes // read-only
    {
      get
      {
        return m_allAttr;
      }
    }

    /// <summary>
    /// Specifies the top value to indicate maximum number of rows to return.
    /// </summary>
    public int TopValue
    {
      get
      {
        return m_topValue;
      }
      set
      {
        m_topValue = value;
      }
    }

    /// <summary>
    /// Attributes to be selected.
    /// </summary>
    public IOperand[] SelectedOperands // read-only
    {
      get
      {
        return m_selOprds;
      }
    }

    /// <summary>
   /// Gets the sql-string representation of the current instance of <see cref="AttributeExpression"/>.
   /// </summary>
   /// <returns>The sql-string representation of the attribute expression.</returns>
    public string Sql
    {
      get
      {
        StringBuilder strBuilder = new StringBuilder();
        GetSql(strBuilder);
        return strBuilder.ToString();
      }
    }

    internal void GetLimit(StringBuilder strBuilder)
    {
      if (!CanAddLimit)
        return;

      // SQLite puts the row limit at the end of the statement, e.g. top 10 gives " LIMIT 10"; the
      // caller has to append it after the rest of the query.
      strBuilder.Append(string.Format(" LIMIT {0}", m_topValue));
    }

    private bool CanAddTop
    {
      get
      {
        // TOP and LIMIT are exclusive: a positive top value gives TOP everywhere except SQLite,
        // which gets LIMIT instead.
        return m_topValue > 0 && !DatabaseService.IsSqLiteDatabase;
      }
    }

    private bool CanAddLimit
    {
      get
      {
        return m_topValue > 0 && DatabaseService.IsSqLiteDatabase;
      }
    }

    internal void GetSql(StringBuilder strBuilder)
    {
      if (this.m_allAttr)
      {
        if (CanAddTop)
        {
          // With all attributes, e.g. top 5 gives "TOP 5 *".
          strBuilder.Append("TOP " + m_topValue + " ");
        }
        strBuilder.Append("*");
        return;
      }//endif

      // An empty operand list writes nothing, not even TOP.
      if (this.m_selOprds.Length == 0)
        return;

      if (m_distinct)
      {
        strBuilder.Append("DISTINCT ");
      }
      // TOP follows DISTINCT when there is one, e.g. "DISTINCT TOP 5 A.x" or "TOP 5 A.x".
      if (CanAddTop)
      {
        strBuilder.Append("TOP " + m_topValue + " ");
      }

      // Operands are joined by commas with no spaces, e.g. "A.x,A.y"; each must derive from
      // Operand or the cast throws.
      for (int i = 0; i < m_selOprds.Length; ++i)
      {
        if (i > 0)
          strBuilder.Append(",");
        ((Operand)m_selOprds[i]).GetSql(strBuilder);
      }
    }

    #endregion
  }
}
