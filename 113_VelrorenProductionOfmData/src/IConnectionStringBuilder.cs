// Written for this build: the first commit holds six builders of this interface but not the
// interface itself.
namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// Builds and tests the connection string of one kind of data source.
    /// </summary>
    public interface IConnectionStringBuilder
    {
        string BuildConnectionString(string server, string initialCatalog, string userid, string password, bool integratedSecurity);

        bool TestConnection(string connstring);

        string[] GetDatabases(string connstring);
    }
}
