using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Caching;
using System.Threading;

using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;

using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection.Provider;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.BulkStream;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryFormation
{
    /// <summary>
    /// The static <c>QueryBuilder</c> class is responsible
    /// for building query objects.
    /// </summary>
    public static class QueryBuilder
    {
        private static Dictionary<Thread, MemoryCache> ms_QueryCacheMap = new Dictionary<Thread, MemoryCache>();

        // metrics.
        private static int ms_CachedQueryAttempts = 0;
        private static int ms_CachedQueryHits = 0;

        /// <summary>
        /// Service through which database connections can be obtained.
        /// </summary>
        private static IDatabaseService _databaseService = null;
        private static IDatabaseService DatabaseService
        {
            get
            {
                // The service is looked up once and then kept. Two threads racing here may each
                // perform the lookup.
                return _databaseService ?? (_databaseService = ServiceDirectory.GetService<IDatabaseService>());
            }
        }

        /// <summary>
        /// Evaluates if input object is null or a string and returns true or false based on whether string is null or not.
        ///     If input object is not a string, it will just return value of 'null == input' which might be false
        /// Intended to be used as a helper funciton to compare attributes to null and is currently using to compare Maximum and Minimum
        ///     Maximum and Minimum can be null for some measurements and that null value will be of type string
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsNullString(object input)
        {
            {
                // Only a plain null returns true. An empty string or DBNull returns false.
                if (input == null)
                {
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// IsNull
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNull(object value)
        {
            if (value == null || value is DBNull)
            {
                return true;
            }
            else if (DatabaseService.IsSqLiteDatabase && Type.GetTypeCode(value.GetType()) == TypeCode.Double && double.IsNaN((double)value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The number of times we attempted to use a cached SQL query.
        /// </summary>
        public static int CachedQueryAttempts
        {
            get
            {
                return ms_CachedQueryAttempts;
            }
        }

        /// <summary>
        /// The number of times we were able to use a cached SQL query.
        /// </summary>
        public static int CachedQueryHits
        {
            get
            {
                return ms_CachedQueryHits;
            }
        }

        internal static MemoryCache QueryCache
        {
            get
            {
                MemoryCache cache;
                // A single lock guards the map because every thread reads and writes it through
                // this getter.
                lock (ms_QueryCacheMap)
                {
                    Thread currentThread = Thread.CurrentThread;

                    // try to get the memory cache for the current thread.
                    if (!ms_QueryCacheMap.TryGetValue(currentThread, out cache))
                    {
                        // The cache name is the managed thread id in invariant culture, so names
                        // are unique among live threads.
                        cache = new MemoryCache(currentThread.ManagedThreadId.ToString(CultureInfo.InvariantCulture));
                        ms_QueryCacheMap.Add(currentThread, cache);

                        // check if any previously created threads are dead and need to be removed.
                        foreach (Thread key in ms_QueryCacheMap.Where(x => !x.Key.IsAlive).Select(x => x.Key).ToList<Thread>())
                        {
                            // remove the cache for the thread and cleanup the resources used for the cache.
                            MemoryCache previousCache = ms_QueryCacheMap[key];
                            ms_QueryCacheMap.Remove(key);

                            try
                            {
                                // A failure to dispose an old cache is logged so it cannot stop
                                // the current thread from getting its cache.
                                previousCache.Dispose();
                            }
                            catch (Exception exception)
                            {
                                NuLogger.Error(String.Empty, exception);
                            }
                        }
                    }
                }

                return cache;
            }
        }

        private static DbCommand GetCachedQueryWrapper(string query, AbstractDataSourceConnection dsConn)
        {
            // The cache is per thread, so a command found here was built on this thread. That
            // keeps concurrent callers from sharing one DbCommand.
            DbCommand cached = (DbCommand)QueryCache.Get(query);

            if (cached != null)
            {
                try
                {
                    // A command cached for a different connection string is treated as a miss. It
                    // then gets replaced, because Add leaves an existing key in place and the new
                    // command is simply not cached.
                    if (cached.Connection != null &&
                        cached.Connection.ConnectionString == dsConn.ConnectionSpecification.ConnectionString)
                    {
                        // These counters are plain increments on static fields shared by all
                        // threads, so they are approximate under concurrency.
                        ms_CachedQueryHits++;

                        // remove any previously set transaction.
                        cached.Transaction = null;
                    }
                    else
                        cached = null;
                }
                catch (ObjectDisposedException exception)
                {
                    // the command has been disposed but the actual query wrapper has not been removed from the cache.
                    NuLogger.Error("DbCommand was disposed", exception);

                    // let the exception propagate up because their is something seriously wrong that will cause "NullReferenceException" instead.
                    throw exception;
                }
            }
            // Every lookup counts as an attempt, including misses and connection-string
            // mismatches.
            ms_CachedQueryAttempts++;

            // update the timeout.
            if (cached != null)
                dsConn.SetCommandObjectTimeout(cached);

            // return the cached command.
            return cached;
        }

        /// <summary>
        /// Add does not replace an entry already present under the same text.
        /// </summary>
        private static void CacheQueryWrapper(string query, DbCommand command)
        {
            // added check as MemoryCache can sometimes be null.
            if (QueryCache != null)
                QueryCache.Add(query, command, DateTimeOffset.MaxValue);
        }

        /// <summary>
        /// Forms a database query with support for server-specific parameter naming conventions and DbType.
        /// </summary>
        /// <param name="query">
        /// The query object specifying the query text and parameters.
        /// Note that query objecs hard-code the parameter naming convention for the loading service to avoid 
        /// namespace collisions. While the parameter naming convention on the query object does not change, the
        /// naming convention for the underlying server will be reflected in the parameter names for the 
        /// formed <see cref="DbCommand"/>. Thus, when calling a a server-specific naming
        /// convention should be supplied in the query provided.
        /// </param>
        /// <param name="dsConn">
        /// The data source connection object for the database server where the query 
        /// will be executed. The query will be run on a connection inferred from the information in it,
        /// and so the connection will not remain open after execution.
        /// </param>
        /// <param name="parameterValues">
        /// The zero or more parameter values to be filled into the query object, in order.
        /// </param>
        /// <returns>
        /// The query object with all paramters now supplied.
        /// </returns>
        public static QueryWrapper FormStructuredQuery(IStructuredQuery query, AbstractDataSourceConnection dsConn, params IValueOperand[] parameterValues)
        {
            return FormStructuredQuery(query, dsConn, 0, parameterValues);
        }

        /// <summary>
        /// Forms a database query with support for server-specific parameter naming conventions and DbType.
        /// </summary>
        /// <param name="query">
        /// The query object specifying the query text and parameters.
        /// Note that query objecs hard-code the parameter naming convention for the loading service to avoid 
        /// namespace collisions. While the parameter naming convention on the query object does not change, the
        /// naming convention for the underlying server will be reflected in the parameter names for the 
        /// formed <see cref="DbCommand"/>. Thus, when calling a a server-specific naming
        /// convention should be supplied in the query provided.
        /// </param>
        /// <param name="dsConn">
        /// The data source connection object for the database server where the query 
        /// will be executed. The query will be run on a connection inferred from the information in it,
        /// and so the connection will not remain open after execution.
        /// </param>
        /// <param name="numRows">
        /// The maximum number of rows to retrieve through the query.
        /// </param>
        /// <param name="parameterValues">
        /// The zero or more parameter values to be filled into the query object, in order.
        /// </param>
        /// <returns>
        /// The query object with all paramters now supplied.
        /// </returns>
        public static QueryWrapper FormStructuredQuery(IStructuredQuery query, AbstractDataSourceConnection dsConn, int numRows, params IValueOperand[] parameterValues)
        {
            // Error validation
            if (query == null)
                throw new ArgumentNullException("query");

            if (dsConn == null)
                throw new ArgumentNullException("dsConn");

            // Open a connection and process the query                   
            using (ConnectionWrapper conWrapper = dsConn.GetConnection())
            {
                // Obtain query text
                string sql = null;

                // Only the concrete StructuredQuery can build SQL for this connection and schema.
                // Other implementations supply fixed text.
                if (query is Impl.StructuredQuery)
                {
                    sql = ((Impl.StructuredQuery)query).GetSql(conWrapper.Connection, dsConn.Schema, parameterValues);
                }
                else
                {
                    sql = query.Sql;
                }

                // The values are copied into a new array of the same length, by parameter
                // position. Slots that no query parameter refers to stay null, and positions past
                // the end are ignored.
                IValueOperand[] myParameterValues = new IValueOperand[parameterValues.Length];

                foreach (IParameterOperand param in query.Parameters)
                {
                    int position = param.Position;

                    if (position < parameterValues.Length)
                        myParameterValues[position] = parameterValues[position];
                }

                // Obtain the query setter
                return FormQueryWithRows(sql, dsConn, numRows, myParameterValues);
            }
        }

        /// <summary>
        /// Retrieves the corresponding .NET type from the query data type in the constant table.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static DbType GetDbType(QueryDataTypes dataType)
        {
            if (dataType == QueryDataTypes.BIGINT)
                return DbType.Int64;
            else if (dataType == QueryDataTypes.INTEGER)
                return DbType.Int32;
            else if (dataType == QueryDataTypes.SMALLINT)
                return DbType.Int16;
            else if (dataType == QueryDataTypes.TINYINT)
                return DbType.SByte;
            else if (dataType == QueryDataTypes.NVARCHAR)
                return DbType.String;
            else if (dataType == QueryDataTypes.NCHAR)
                return DbType.StringFixedLength;
            else if (dataType == QueryDataTypes.VARCHAR)
                return DbType.AnsiString;
            else if (dataType == QueryDataTypes.CHAR)
                return DbType.AnsiStringFixedLength;
            else if (dataType == QueryDataTypes.TIME || dataType == QueryDataTypes.DATE)
                return DbType.DateTime;
            else if (dataType == QueryDataTypes.TIMESTAMP)
                return DbType.Object; // SQL- server version-cookie stored as bytes.
            else if (dataType == QueryDataTypes.FLOAT)
                return DbType.Single;
            else if (dataType == QueryDataTypes.DOUBLE)
                return DbType.Double;
            else if (dataType == QueryDataTypes.DATAKEY)
                return DbType.String;

            // Any type not listed maps to Object. FormQueryWithRows uses this as the signal for
            // the placeholder path.
            return DbType.Object;
        }

        /// <summary>
        /// Identify whether or not the query data type is a character string
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static bool IsStringType(QueryDataTypes dataType)
        {
            return (dataType == QueryDataTypes.VARCHAR || dataType == QueryDataTypes.NVARCHAR ||
                    dataType == QueryDataTypes.CHAR || dataType == QueryDataTypes.NCHAR);
        }

        /// <summary>
        /// Extract the data from the value operand and place it in an implementation-specific form suitable to insert into a <see cref="DbParameter"/>
        /// </summary>
        /// <param name="command"></param>
        /// <param name="dsConn">
        /// Currently not used, but allows for in-place conversion of data values (e.g. to convert strings to/from
        /// their representations as byte-arrays
        /// </param>
        /// <param name="parameterType"></param>
        /// <param name="parameterValue"></param>
        /// <returns></returns>
        private static object GetValueOperandAsParameterValue(DbCommand command, AbstractDataSourceConnection dsConn, DbType parameterType, IValueOperand parameterValue)
        {
            if (parameterType == DbType.String || parameterType == DbType.AnsiString || parameterType == DbType.AnsiStringFixedLength || parameterType == DbType.StringFixedLength)
            {
                // The parameter type made it a string (albeit with different encoding and/or character-count restrictions, e.g. char(30), nvarchar(100)
                if (IsStringType(parameterValue.DataType))
                {
                    // No change needed
                    return parameterValue.Value.Object;
                }
                else
                {
                    // Non-string operands bound to a string parameter are sent as their SQL text
                    // form.
                    return parameterValue.Sql;
                }
            }
            else
            {
                // Not a string parameter - fall through to the default return.
                if (parameterValue.Value.Object == null)
                {
                    // A null value on a non-string parameter is sent as DBNull so the provider
                    // accepts it.
                    return DBNull.Value;
                }

                if (parameterValue.Value.Object is AbstractBulkStream)
                {
                    // Bulk streams cannot be bound as plain parameter values.
                    throw new InvalidOperationException("bulkStream update");
                }
            }


            // Return value unchanged (the default)
            return parameterValue.Value.Object;
        }

        /// <summary>
        /// The form query method forms a query object that is set to supplement
        /// the specified command text with one or more parameter values. 
        /// <param name="cmdText">
        /// The command text.
        /// </param>
        /// <param name="dsConn"></param>
        /// <param name="parameterValues">
        /// The parameter values that are to be added to the command.
        /// </param>
        /// </summary>
        public static QueryWrapper FormQuery(string cmdText, AbstractDataSourceConnection dsConn, params IValueOperand[] parameterValues)
        {
            return FormQueryWithRows(cmdText, dsConn, 0, parameterValues);
        }

        /// <summary>
        /// The form query method forms a query object that is set to supplement
        /// the specified command text with one or more parameter values. 
        /// <param name="cmdText">
        /// The command text.
        /// </param>
        /// <param name="dsConn"></param>
        /// <param name="numRows">
        /// The maximum number of rows to retrieve through the query.
        /// </param>
        /// <param name="parameterValues">
        /// The parameter values that are to be added to the command.
        /// </param>
        /// </summary>
        private static QueryWrapper FormQueryWithRows(string cmdText, AbstractDataSourceConnection dsConn, int numRows, params IValueOperand[] parameterValues)
        {
            // Check input args
            if (String.IsNullOrEmpty(cmdText))
                throw new ArgumentNullException("cmdText");

            if (dsConn == null)
                throw new ArgumentNullException("dsConn");

            // Initialize function variables
            int parameterCount = parameterValues.Length;

            DbCommand cmd = null;

            // get the provider factory from the AbstractDataSourceConnection (or infer from the connection specification).
            DbProviderFactory factory = dsConn.ProviderFactory;
            // A factory set on the data source connection takes precedence. Otherwise one is
            // looked up by the provider's invariant name.
            if (factory == null)
            {
                // infer from the connection specification (normal for most use case scenarios where a factory hasn't been provided).
                ConnectionSpecification conSpec = dsConn.ConnectionSpecification;
                DbProviderSpecification dbSpec = conSpec.DbProviderSpec;

                factory = DbProviderFactories.GetFactory(dbSpec.Invariant);
            }
    
            // If already have a cached query wrapper for the specified command
            // text, and the cached query wrapper has a corresponding
            // DbCommand object that is using the correct connection string,
            // reuse its command.
            // Otherwise create and cache a new query wrapper.
            if ((cmd = GetCachedQueryWrapper(cmdText, dsConn)) == null)
            {
                // Create a new command object
                cmd = factory.CreateCommand();
                cmd.CommandText = cmdText;
                cmd.CommandType = CommandType.Text;

                // AllowQueryCache post command execution.
                if (dsConn.DataSourceServiceProvider.AllowQueryCache(cmd))
                    CacheQueryWrapper(cmdText, cmd);

                // Process parameter values
                for (int i = 0 ; i < parameterCount ; i++)
                {
                    // Null operands get no parameter at all, so the parameter count can be lower
                    // than the value count. The reuse branch below depends on this.
                    if (parameterValues[i] != null)
                    {
                        DbParameter parameter = factory.CreateParameter();
                        DbType parameterTypeCode = GetDbType(parameterValues[i].DataType);

                        // Unmapped types become DbType.Object and fall through to the placeholder
                        // below. TINYINT_ARRAY and TIMESTAMP also map to Object but are still sent
                        // with their own value.
                        if (parameterTypeCode != DbType.Object ||
                            parameterValues[i].DataType == QueryDataTypes.TINYINT_ARRAY ||
                            parameterValues[i].DataType == QueryDataTypes.TIMESTAMP)       // SQL-server version counter
                        {
                            // A null, DBNull, or (on SQLite) NaN value is not sent as typed data.
                            // It falls through to the Int32 zero placeholder.
                            if (!IsNull(parameterValues[i].Value.Object))
                            {
                                dsConn.DataSourceServiceProvider.SetParameterDBType(parameter, parameterValues[i].DataType);
                                parameter.ParameterName = ParameterBuilder.GetParameterName(String.Format("p{0}", i), dsConn);
                                parameter.Direction = ParameterDirection.Input;
                                parameter.Value = GetValueOperandAsParameterValue(cmd, dsConn, parameter.DbType, parameterValues[i]);

                                cmd.Parameters.Add(parameter);

                                continue;
                            }
                        }

                        // !! The block above must not have set the value!
                        parameter.ParameterName = ParameterBuilder.GetParameterName(String.Format("p{0}", i), dsConn);
                        parameter.Direction = ParameterDirection.Input;
                        parameter.Value = 0;
                        parameter.DbType = DbType.Int32;
                        cmd.Parameters.Add(parameter);
                    }
                }
            }
            else
            {
                // this is a crazy, but needed optimization, as this function is one of the top reasons why well completions takes too long to be processed
                int nullCounter = 0;
                // Reset the values of the parameters in the cached command object
                for (int i = 0; i < parameterCount; i++)
                {
                    if (parameterValues[i] == null)
                    {
                        ++nullCounter;
                        continue;
                    }

                    // Cached commands hold parameters only for non-null values, so the parameter
                    // index is the value index minus the nulls skipped so far. Example: values [a,
                    // null, b] map b at index 2 to parameter 1. This assumes the call passes nulls
                    // in the same positions as the call that built the cached command.
                    DbParameter dbParameter = cmd.Parameters[i - nullCounter];
                    DbType paramTypeCode = GetDbType(parameterValues[i].DataType);
                    
                    // An Object-typed value is rewritten here only when the cached parameter does
                    // not already hold DBNull.
                    if (paramTypeCode != DbType.Object ||
                        dbParameter.Value != DBNull.Value)
                    {
                        // Set the parameter value directly if the types are the same (or equivalent in some cases
                        if (paramTypeCode == dbParameter.DbType || // AnsiString (varchar/char) is a string that's closer to a byte-vector
                            ((paramTypeCode == DbType.AnsiString || paramTypeCode == DbType.AnsiStringFixedLength) && dbParameter.DbType == DbType.String))  // conflict which string ( patch added)
                        {
                            // We should have the right type on the parameter or a auto format or fix column (enum -> int)
                            dbParameter.Value = GetValueOperandAsParameterValue(cmd, dsConn, dbParameter.DbType, parameterValues[i]);
                        }
                        else if (parameterValues[i].Value.Object == DBNull.Value)
                        {
                            dbParameter.Value = DBNull.Value;
                            continue;
                        }
                        else if (!IsNull(parameterValues[i].Value.Object) &&
                                 (paramTypeCode != DbType.Object ||
                                  parameterValues[i].DataType == QueryDataTypes.TINYINT_ARRAY ||
                                  parameterValues[i].DataType == QueryDataTypes.TIMESTAMP))
                        {
                            // The cached parameter has another type (e.g. the Int32 placeholder), so retype it before setting the value.
                            dsConn.DataSourceServiceProvider.SetParameterDBType(dbParameter, parameterValues[i].DataType);
                            dbParameter.Value = GetValueOperandAsParameterValue(cmd, dsConn, dbParameter.DbType, parameterValues[i]);
                        }
                    }
                }
            }

            // The timeout and parameter order are applied on every path, new or cached. The
            // provider then sees its expected order even after reuse.
            if (cmd != null)
            {
                // brutally enforce the command timeout.
                dsConn.SetCommandObjectTimeout(cmd);
                // enfoce sort-order of arguments.
                if (cmd.Parameters.Count > 0)
                    dsConn.DataSourceServiceProvider.SortParameters(cmd);
            }
            // Return the query object wrapping the command.
            return new QueryWrapper(cmd, new Action<IDbCommand>(DisposeAction));
        }

        /// <summary>
        /// Disposing the wrapper also evicts the command from the current thread's cache by its
        /// text. A later call with the same SQL then builds a fresh command.
        /// </summary>
        private static void DisposeAction(IDbCommand cmd)
        {
            if (!String.IsNullOrEmpty(cmd.CommandText))
                QueryCache.Remove(cmd.CommandText);

            // cleanup the parameters and resources of the cached query wrapper
            cmd.Dispose();
        }
    }
}
