/*
 * A DbCommand subclass that only keeps command text and a link to its AssemblyConnection. The
 * connection can be passed to the internal constructor or set later through the DbConnection
 * property. DesignTimeVisible always reads false. Every other member throws
 * NotImplementedException when called: cancelling, preparing, executing, parameters, transactions,
 * command type, timeout and updated row source.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
  using global::System;
  using global::System.Data;
  using global::System.Data.Common;

  [UsedByDog]
  [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  public class AssemblyCommand : DbCommand
  {
    /// <summary>
    /// Stays null when the parameterless constructor is used and nothing sets DbConnection
    /// afterwards; the DbConnection getter returns it as is.
    /// </summary>
    private AssemblyConnection m_Connection;
    
    /// <summary>
    /// Stored exactly as assigned; nothing in this class parses, validates or runs it.
    /// </summary>
    private string m_CommandText;

    internal AssemblyCommand()
    {
    }

    internal AssemblyCommand(AssemblyConnection Connection)
    {
      m_Connection = Connection;
    }

    #region DbCommand Member

    public override void Cancel()
    {
      throw new NotImplementedException("Cancel");
    }

    public override string CommandText
    {
      get { return m_CommandText; }
      set { m_CommandText = value; }
    }

    public override CommandType CommandType
    {
      get
      {
        throw new NotImplementedException("CommandType");
      }
      set
      {
        throw new NotImplementedException("CommandType");
      }
    }

    protected override DbParameter CreateDbParameter()
    {
      throw new NotImplementedException("CreateDbParameter");
    }

    protected override DbConnection DbConnection
    {
      get
      {
        return m_Connection;
      }
      set
      {
        // The cast throws InvalidCastException when a DbConnection of any other type is assigned.
        // A null value passes the cast and clears the link.
        m_Connection = (AssemblyConnection)value;
      }
    }

    protected override DbParameterCollection DbParameterCollection
    {
      get { throw new NotImplementedException("DbParameterCollection"); }
    }

    protected override DbTransaction DbTransaction
    {
      get
      {
        throw new NotImplementedException("DbTransaction");
      }
      set
      {
        throw new NotImplementedException("DbTransaction");
      }
    }

    public override bool DesignTimeVisible
    {
      get
      {
        // The getter is fixed at false, so designer tooling does not list the command. Assigning a
        // value throws instead of being ignored.
        return false;
      }
      set
      {
        throw new NotImplementedException("DesignTimeVisible");
      }
    }

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
    {
      throw new NotImplementedException("ExecuteDbDataReader");
    }

    public override int ExecuteNonQuery()
    {
      throw new NotImplementedException("ExecuteNonQuery");
    }

    public override object ExecuteScalar()
    {
      throw new NotImplementedException("ExecuteScalar");
    }

    public override void Prepare()
    {
      throw new NotImplementedException("Prepare");
    }

    public override UpdateRowSource UpdatedRowSource
    {
      get
      {
        throw new NotImplementedException("UpdatedRowSource");
      }
      set
      {
        throw new NotImplementedException("UpdatedRowSource");
      }
    }

    #endregion

    #region DbCommand Member that not really supported
    /// <summary>
    /// Both accessors throw, so any code that reads or sets a timeout on every command fails on
    /// this type.
    /// </summary>
    public override int CommandTimeout
    {
      get
      {
        throw new NotImplementedException("CommandTimeout");
      }
      set
      {
        throw new NotImplementedException("CommandTimeout");
      }
    }
    #endregion

  }
}
