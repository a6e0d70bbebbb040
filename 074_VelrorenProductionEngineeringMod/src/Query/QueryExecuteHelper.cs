using System;
using System.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
    /// <summary>
    ///  QueryExecuteHelper is a thin wrapper around ExecuteReader and ExecuteNonQuery methods.
    ///  It allows for decoration of these methods, e.g. for logging.
    /// </summary>
    public static class QueryExecuteHelper
    {
        /// <summary>
        /// Executes a non query (i.e. INSERT, UPDATE, DELETE). Uses NuLogger to log possible exceptions
        /// </summary>
        /// <param name="cmd">the command to be executed</param>
        public static void ExecuteNonQuery(IDbCommand cmd)
        {
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                NuLogger.Error("ExecuteNonQuery failed on :" + cmd.CommandText, e);
                // A bare throw keeps the original stack trace. The log entry only adds the command
                // text, and the caller still sees the failure.
                throw;
            }
        }

        /// <summary>
        /// Executes a query (SELECT). Uses NuLogger and rethrows any exceptions.
        /// It returns a data reader on successful execution.
        /// IT is the callers responsibility to dispose the reader.
        /// </summary>
        /// <param name="cmd">the command to be executed</param>
        /// <returns>Datareader as returned from query</returns>
        public static IDataReader ExecuteReader(IDbCommand cmd)
        {
            try
            {
                // The reader is returned open. The caller owns it and must dispose it, including
                // when reading it fails.
                return cmd.ExecuteReader();
            }
            catch (Exception e)
            {
                NuLogger.Error("ExecuteReader failed on :" + cmd.CommandText, e);
                throw;
            }
        }
    }
}
