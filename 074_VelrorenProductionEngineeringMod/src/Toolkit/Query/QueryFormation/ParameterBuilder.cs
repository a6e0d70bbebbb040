using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryFormation
{
    /// <summary>
    /// Provides parameter names for supported IDbParameter implementations by a query
    /// builder.
    /// </summary>
    public static class ParameterBuilder
    {
        /// <summary>
        /// Maps a parameter root name to the name the provider expects in command text.
        /// </summary>
        private delegate string ParameterNameGenerator(string parameterRootName);

        /// <summary>
        /// Format string for building a parameter name.
        /// </summary>
        public const string ParameterNameFormatString = "p{0}";
        
        /// <summary>
        /// Keys are full type names of the connection classes, so wrapped or derived connection
        /// types will not match. They are looked up only when no service provider answers.
        /// </summary>
        private static Dictionary<string, ParameterNameGenerator> ms_ParameterNameGenerators;

        /// <summary>
        /// Initializes the parameter name generators.
        /// </summary>
        static ParameterBuilder()
        {
            ms_ParameterNameGenerators = new Dictionary<string, ParameterNameGenerator>();
            ms_ParameterNameGenerators.Add(typeof(global::System.Data.SqlClient.SqlConnection).FullName, new ParameterNameGenerator(SQLParameterGenerator));
			// ODBC and OLE DB bind parameters by position with "?" markers, so parameters must be
			// added to the command in the same order as they appear in the text.
			ms_ParameterNameGenerators.Add(typeof(global::System.Data.Odbc.OdbcConnection).FullName, new ParameterNameGenerator(OleDbParameterGenerator));
            ms_ParameterNameGenerators.Add(typeof(global::System.Data.OleDb.OleDbConnection).FullName, new ParameterNameGenerator(OleDbParameterGenerator));
            // Stored as a string rather than a typeof, so this assembly does not need a reference
            // to the Oracle client.
            ms_ParameterNameGenerators.Add("System.Data.OracleClient.OracleConnection", new ParameterNameGenerator(OracleParameterGenerator));

            // Old version of Oracle ODP .NET 2.0.  Retained for backward compatibility.
			ms_ParameterNameGenerators.Add("Oracle.DataAccess.Client.OracleConnection", new ParameterNameGenerator(OracleParameterGenerator));
        }

        /// <summary>
        /// Build the name of the parameter using the parameter root name specified. This
        /// method takes a supplied connection, which will be used to determine what naming
        /// conventions are used in generating the parameter name.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// If <c>parameterRootName</c> is <c>null</c>.
        /// If <c>connection</c> is <c>null</c>.
        /// </exception>
        /// <returns>
        /// Name of the command parameter.
        /// </returns>
        public static string GetParameterName(string parameterRootName, AbstractDataSourceConnection connection)
        {
            if (parameterRootName == null)
            {
                throw new ArgumentNullException("parameterRootName");
            }
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // Naming is left entirely to the connection's service provider; the static table is
            // not consulted here.
            return connection.DataSourceServiceProvider.GenerateParameterName(parameterRootName);
        }

		        /// <summary>
        /// Build the name of the parameter using the parameter root name specified. This
        /// method takes a supplied connection, which will be used to determine what naming
        /// conventions are used in generating the parameter name.
        /// </summary>
        /// <exception cref="System.ArgumentException">
        /// Thrown if the connection is not a supported type. If you see this exception the
        /// correct behavior in the general case is to find an appropriate DataSourceConnection
        /// implementation for access to your data source.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// If <c>parameterRootName</c> is <c>null</c>.
        /// If the specified <c>connection</c>'s provider factory has no supported
        /// parameter name generator.
        /// </exception>
        /// <returns>
        /// Name of the command parameter.
        /// </returns>
        public static string GetParameterName(string parameterRootName, IDbConnection connection)
        {
            if (parameterRootName == null)
            {
                throw new ArgumentException("parameterRootName");
            }
			
			// A null connection is not an error: the root name is returned unchanged, for example
			// "p1" stays "p1".
			if (connection != null)
            {
                // A registered service provider is asked first only while the system is running or
                // integrating presentation; in any other state the static table is used.
                if ((NuSystem.State == NuSystemState.Running) || (NuSystem.State == NuSystemState.IntegratingPresentation))
                {
                    AbstractDataSourceServiceProvider provider =
                        (AbstractDataSourceServiceProvider) NuSystem.Services.GetService(connection,
                        typeof(AbstractDataSourceServiceProvider));

                    if (provider != null)
                    {
                        return provider.GenerateParameterName(parameterRootName);
                    }
                }

                string connectionType = connection.GetType().FullName;
                ParameterNameGenerator generator = null;

                if (ms_ParameterNameGenerators.TryGetValue(connectionType, out generator))
                {
                    return generator(parameterRootName);
                }

                // A connection type that no provider handles and that is missing from the table is
                // rejected rather than given a guessed prefix.
                throw new ArgumentException(ResourceHelper.Exception_UnsupportedDbProviderFactory(connectionType), "connection");
            }

            return parameterRootName;
        }

        private static string SQLParameterGenerator(string rootName)
        {
            return "@" + rootName;
        }

        private static string OracleParameterGenerator(string rootName)
        {
            return ":" + rootName;
        }

        /// <summary>
        /// The root name is ignored, so every positional parameter gets the same marker.
        /// </summary>
        private static string OleDbParameterGenerator(string rootName)
        {
            return "?";
        }
    }
}
