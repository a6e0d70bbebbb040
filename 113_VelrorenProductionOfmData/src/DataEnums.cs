// Written for this build: the first commit uses these enums but does not hold them. The members
// are the ones its files name.
namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// Kind of database behind a connection or a linked table.
    /// </summary>
    public enum DatabaseType
    {
        Unknown,
        Access,
        Excel,
        Oracle,
        SQLServer,
        HanaOdbc
    }

    /// <summary>
    /// Data source kinds offered by the connection dialog; the names are stored as driver names.
    /// </summary>
    public enum SourceType
    {
        NOTDEFINED,
        ACCESS,
        EXCEL,
        ORACLE,
        SQLSERVER,
        ODBC,
        OLEDB,
        HANAODBC32
    }

    /// <summary>
    /// Whether the connection settings of the presenter were set, or the string was edited by hand.
    /// </summary>
    public enum ConnectStringStatus
    {
        eConnectInfoNotSet,
        eConnectInfoModfied
    }

    public enum ClientTypeEnum
    {
        Unknown
    }

    public enum TransactionMethod
    {
        TransactionServer
    }
}
