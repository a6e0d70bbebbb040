using System;
using System.Data;
using System.Text;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
  /// <summary>
  /// Identifies a value of attribute of an entity within a context.
  /// </summary>
  public class AttributeOperand : Operand, IAttributeOperand
  {
    /// <summary>
    /// Identifies a value of attribute of an entity in a context.
    /// </summary>
    /// <param name="attrDef">IAttributeDefinition identifying the attribute.</param>
    /// <param name="entityDef">IEntityDefinition representing the entity to which the attribute belongs.</param>
    /// <exception cref="ArgumentNullException">Exception is thrown when attrDef or entityDef is null.</exception>
    public AttributeOperand(
      IAttributeDefinition attrDef,
      IEntityDefinition entityDef)
    {
      if (attrDef == null)
        throw new ArgumentNullException("attrDef");

      if (entityDef == null)
        throw new ArgumentNullException("entityDef");

      m_attrDef = attrDef;
      // Wraps the entity in a table reference with no correlation name and no locking.
      m_TableRef = new SimpleTableReference(entityDef, null, LockTypes.None);
    }
    /// <summary>
    /// Identifies a value of attribute of an entity in a context.
    /// </summary>
    /// <param name="attrDef">IAttributeDefinition identifying the attribute.</param>
    /// <param name="tblRef">ISimpleTableReference representing the entity to which the attribute belongs.</param>
    /// <exception cref="ArgumentNullException">Exception is thrown when attrDef or tableRef is null.</exception>
    public AttributeOperand(
      IAttributeDefinition attrDef,
      ISimpleTableReference tblRef)
    {
      if (attrDef == null)
        throw new ArgumentNullException("attrDef");
      if (tblRef == null)
        throw new ArgumentNullException("tblRef");

      m_attrDef = attrDef;
      m_TableRef = tblRef;
    }

    /// <summary>
    /// Identifies a value of attribute of an entity in a context using a correlation name.
    /// </summary>
    /// <param name="attrDef">IAttributeDefinition identifying the attribute.</param>
    /// <param name="tblRef">ISimpleTableReference representing the entity to which the attribute belongs.</param>
    /// <param name="correlationName">Correlation name used to reference an attribute.</param>
    /// <exception cref="ArgumentNullException">Exception is thrown when attrDef or tableRef is null.</exception>
    public AttributeOperand(
      IAttributeDefinition attrDef,
      ISimpleTableReference tblRef,
      string correlationName)
    {
      if (attrDef == null)
        throw new ArgumentNullException("attrDef");
      if (tblRef == null)
        throw new ArgumentNullException("tblRef");

      m_attrDef = attrDef;
      m_TableRef = tblRef;
      m_correlationName = correlationName;
    }

    /// <summary>
    /// Returns the hashcode for this instance.
    /// </summary>
    /// <returns>A hash code for the current <see cref="AttributeOperand"/>.</returns>
    public override int GetHashCode()
    {
        // Hashes on the attribute name alone, so operands that Equals treats as equal always share
        // a hash.
        return this.AttributeDefinition.Name.GetHashCode();
    }

    /// <summary>
   /// Determines whether the specified Object is equal to the current Object.
   /// </summary>
   /// <param name="obj">The Object to compare with the current Object.</param>
   /// <returns></returns>
    public override bool Equals(object obj)
    {
      if (obj == null)
          return false;
      
      AttributeOperand attrOn = obj as AttributeOperand;
      // Equality follows CompareTo, which compares entity, attribute name, then table correlation
      // name.
      return attrOn != null && ((IComparable<IAttributeOperand>)this).CompareTo(attrOn) == 0;
    }

    /// <summary>
   /// The attribute definition that defines this operand.
   /// </summary>
    public IAttributeDefinition AttributeDefinition // read-only property
    {
      get
      {
        return m_attrDef;
      }
    }

    ///<summary>
    ///Table reference that contains the attribute for this attribute operand.
    ///</summary>
    public ISimpleTableReference SimpleTableReference
    {
      get
      {
        return this.m_TableRef;
      }
    }
    /// <summary>
    /// Obsolete
    /// </summary>
    [Obsolete("Use SimpleTableReference.QueryEntity instead")]
    public IEntityDefinition QueryEntityDefinition
    {
      get
      {
        // Throws NullReferenceException when no table reference is set.
        return this.m_TableRef.QueryEntity;
      }
    }

    /// <summary>
    /// Gets the correlation name of this table reference, if <see cref="AS"/> was specified.
    /// </summary>
    /// <returns>The correlation name, or null if it was not specified.</returns>
    public string CorrelationName
    {
      get
      {
        if (!AS)
          return null;
        return m_correlationName;
      }
    }

    /// <summary>
    /// Identifies whether an alias has been specified
    /// </summary>
    public bool AS
    {
      get
      {
        // An empty correlation name counts as no alias, just like null.
        return !(String.IsNullOrEmpty(m_correlationName));
      }
    }

    ///<summary>
    /// The IAttributeDefinition.DataType for this AttributeOperand.
    ///</summary>
    public override QueryDataTypes DataType
    {
      get
      {
        return (m_attrDef != null) ? m_attrDef.DataType : null;
      }
    }

    ///<summary>
    /// Attribute type for this AttributeOperand.
    ///</summary>
    public override OperandType OperandType
    {
      get
      {
        return OperandType.ATTRIBUTE_OPERAND;
      }
    }

    ///<summary>
    /// DataType name.
    ///</summary>
    public override string DataTypeName
    {
      get
      {
        if (DataType != null)
          return DataType.ToString();
        return null;
      }
    }

    /// <summary>
   /// Returns the sql representation of this AttributeOperand.
   /// </summary>
    public override string Sql
    {
      get
      {
        StringBuilder strBuilder = new StringBuilder();
        GetSql(strBuilder);
        return strBuilder.ToString();
      }
    }

    internal override void GetSql(StringBuilder strBuilder)
    {
      GetSql(strBuilder, null, null, null);
    }

    internal override void GetSql(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings)
    {
      if (AS)
      {
        // E.g. table alias "T", column "Depth", alias "d" gives "T.Depth AS d" when the database
        // needs qualified names.
        strBuilder.AppendFormat("{0} AS {1}",
          this.TableNameAndColumn, m_correlationName);
      }
      else
      {
        strBuilder.AppendFormat("{0}", TableNameAndColumn);
      }
    }

    private string TableNameAndColumn
    {
      get
      {
        string columnName;
        // The database service decides whether the column is qualified by the table reference's
        // correlation name.
        if (!DbService.NeedTableNameAndColumnNameForOperand)
          columnName = (m_attrDef.Name);
        else
          columnName = m_TableRef.CorrelationName + "." + m_attrDef.Name;

        // Falls back to an empty string so a null name never reaches the builder as null.
        return columnName ?? "";
      }
    }

    #region private members

    private IAttributeDefinition m_attrDef;
    private ISimpleTableReference m_TableRef;
    private string m_correlationName;

    #endregion
    private Velroren.Production.Engineering.CommonInterfaces.IDatabaseService _dbService;

    private Velroren.Production.Engineering.CommonInterfaces.IDatabaseService DbService
    {
      get
      {
        return _dbService ?? (_dbService = Model.Infrastructure.Basics.ServiceDirectory.GetService<Velroren.Production.Engineering.CommonInterfaces.IDatabaseService>());
      }
    }

    #region IComparable<IAttributeOperand> Members

    int IComparable<IAttributeOperand>.CompareTo(IAttributeOperand other)
    {
        int cp1 = this.AttributeDefinition.Entity.CompareTo(other.AttributeDefinition.Entity);
        if (cp1 == 0)
        {
            int cp2 = this.AttributeDefinition.Name.CompareTo(other.AttributeDefinition.Name);
            // With equal entity and name, a missing table reference on either side orders this
            // first, so the ordering is not symmetric in that case.
            if (cp2 == 0)
                if (this.SimpleTableReference != null && other.SimpleTableReference != null)
                    return String.Compare(this.SimpleTableReference.CorrelationName, other.SimpleTableReference.CorrelationName);
                else return -1;
            else return cp2;
        }
        else return cp1;
    }

    #endregion
  }

}
