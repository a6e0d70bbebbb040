// Stand-in for Oracle's Entity Framework 6 provider services: no Oracle client can be had here,
// so every request for a model or command fails with NotSupportedException.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;

namespace Oracle.ManagedDataAccess.EntityFramework
{
    public sealed class EFOracleProviderServices : DbProviderServices
    {
        public static readonly EFOracleProviderServices Instance = new EFOracleProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            throw NoClient();
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            throw NoClient();
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            throw NoClient();
        }

        private static NotSupportedException NoClient()
        {
            return new NotSupportedException("No Oracle client is available on this machine.");
        }
    }
}
