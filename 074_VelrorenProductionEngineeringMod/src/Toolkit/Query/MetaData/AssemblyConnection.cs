/*
 * Pairs a connection-string builder that adds nothing to its base with a DbConnection that only
 * stores a connection string and an open/closed flag. Open and Close just switch that flag and
 * acquire or release nothing, so Dispose has no work. Transactions, changing the database,
 * creating commands, DataSource and Database all throw NotImplementedException.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
  using global::System;

  using global::System.Data;
  using global::System.Data.Common;

  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

  [UsedByDog]
  [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  public class AssemblyConnectionStringBuilder : DbConnectionStringBuilder
  {
    internal AssemblyConnectionStringBuilder()
    {
    }
  }

  [UsedByDog]
  [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  public class AssemblyConnection : DbConnection
  {
    /// <summary>
    /// Only Open and Close change this. Neither checks the current value, so calling either one
    /// twice in a row causes no error.
    /// </summary>
    private ConnectionState m_State = ConnectionState.Closed;

    /// <summary>
    /// Starts empty rather than null, so reading ConnectionString before any assignment returns "".
    /// A null assignment is stored unchanged.
    /// </summary>
    private string m_ConnectionString = "";

    #region Construction

    internal AssemblyConnection()
    {
    }

    #endregion

    #region DbConnection

    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Holds no resources, and m_State is not reset here, so a disposed connection still reports
    /// its last state.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
    }

    public override void Close()
    {
      m_State = ConnectionState.Closed;
    }

    public override void ChangeDatabase(string databaseName)
    {
      throw new NotImplementedException();
    }

    public override string ConnectionString
    {
      get { return m_ConnectionString; }
      set { m_ConnectionString = value; }
    }

    /// <summary>
    /// Because this throws, CreateCommand() cannot produce an AssemblyCommand; one has to be built
    /// through AssemblyCommand's internal constructors.
    /// </summary>
    protected override DbCommand CreateDbCommand()
    {
      throw new NotImplementedException();
    }

    public override string DataSource
    {
      get { throw new NotImplementedException(); }
    }

    public override string Database
    {
      get { throw new NotImplementedException(); }
    }

    public override void Open()
    {
      m_State = ConnectionState.Open;
    }

    public override string ServerVersion
    {
      // A fixed string that does not depend on ConnectionString or State.
      get { return "1.00.0000"; }
    }

    public override ConnectionState State
    {
      get { return m_State; }
    }

    #endregion
  }
}
