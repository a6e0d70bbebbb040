/*
 * Wraps a command object of a provider loaded at run time, whose type names come from the
 * registered IDatabaseService, so callers can build and run commands without a compile-time
 * reference to that provider. Plain members forward to the DbCommand base API. Creating a command
 * and adding a typed parameter go through reflection members that InitializeType resolves once and
 * keeps in static fields shared by all instances. ExecuteReader returns its results as
 * SqlCeDataReader and AddParameter as SqlCeParameter. A wrapper made by the public constructor
 * owns and disposes its command; one made by As does not.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;

using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection.SqlCeClient
{
    /// <summary>
    /// Wrapper for "System.Data.SqlServerCe.SqlCeCommand" type
    /// </summary>
    internal class SqlCeCommand : SqlCeLateBinding, IDisposable
    {
        private DbCommand m_Command;
        /// <summary>
        /// False only for wrappers made by As, so Dispose leaves a borrowed command for whoever
        /// created it.
        /// </summary>
        private bool m_ShouldDispose = true;
        #region Static Methods
        /// <summary>
        /// Converts an IDbCommand instance to SqlCe object.
        /// If the cmd is of SqlCeCommand type, a non-null wrapper object will be created
        ///    ShouldDispose = false
        ///    
        /// If the cmd is not of SqlCeCommand type, NULL will be returned.
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static SqlCeCommand As(IDbCommand cmd)
        {
            IDatabaseService databaseService = ServiceDirectory.GetService<IDatabaseService>();
            if (cmd == null)
                return null;

            // The match is made on the full type name string against the name configured in the
            // database service; any other command type yields null.
            if (cmd.GetType().FullName == databaseService.CommandTypeName)
                return new SqlCeCommand(cmd);

            return null;
        }
        #endregion

        #region Constructors
        public SqlCeCommand(string cmdText)
        {
            InitializeReflection();
            // Calls the provider's (string) constructor found in InitializeType; this wrapper owns
            // the new command and disposes it in Dispose.
            this.m_Command = (DbCommand)ms_Constructor.Invoke(new object[] { cmdText });
        }

        private SqlCeCommand(IDbCommand cmd)
        {
            InitializeReflection();
            this.m_Command = cmd as DbCommand;
            this.m_ShouldDispose = false;
        }
        #endregion

        #region Public Properties
        public string CommandText
        {
            get { return this.m_Command.CommandText; }
            set { this.m_Command.CommandText = value; }
        }

        public DbConnection Connection
        {
            get
            {
                return this.m_Command.Connection;
            }
            set
            {
                this.m_Command.Connection = value;
            }
        }
        #endregion

        #region Public Methods
        public SqlCeDataReader ExecuteReader()
        {
            // The returned wrapper owns the reader and disposes it in its own Dispose.
            return new SqlCeDataReader(this.m_Command.ExecuteReader());
        }

        public object ExecuteScalar()
        {
            return this.m_Command.ExecuteScalar();
        }

        public Int32 ExecuteNonQuery()
        {
            return this.m_Command.ExecuteNonQuery();
        }

        public SqlCeDataReader ExecuteReader(CommandBehavior commandBehavior)
        {
            return new SqlCeDataReader(this.m_Command.ExecuteReader(commandBehavior));
        }

        public DbCommand AsDbCommand()
        {
            return m_Command;
        }

        public SqlCeParameter AddParameter(string name, SqlDbType sqlDbType)
        {
            // Reads the typed Parameters collection through reflection and calls its Add(string,
            // SqlDbType) overload, which creates the parameter and attaches it to this command
            // before it is wrapped.
            Object o = ms_Parameters.GetValue(this.m_Command, ms_EmptyArgument);
            return new SqlCeParameter((DbParameter)ms_AddParameter.Invoke(o, new object[] { name, sqlDbType }));
        }

        public SqlCeParameter AddParameter(string name, SqlDbType sqlDbType, int size)
        {
            // Creating and attaching the parameter are handed to the service's AddBlobParameter,
            // which receives the command, the name and the size.
            IDatabaseService databaseService = ServiceDirectory.GetService<IDatabaseService>();
            DbParameter parameter = databaseService.AddBlobParameter(m_Command, name, size);
            return new SqlCeParameter(parameter);
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            if (this.m_Command != null)
            {
                if (m_ShouldDispose)
                    m_Command.Dispose();
                // Clearing the field makes a repeated Dispose do nothing.
                this.m_Command = null;
            }
        }
        #endregion

        #region SqlCeLateBinging
        private static bool ms_IsReflectionInitialized = false;
        private static ConstructorInfo ms_Constructor = null;
        private static MethodInfo ms_AddParameter = null;
        private static MethodInfo ms_AddParameterWithSize = null;
        private static PropertyInfo ms_Parameters = null;
        /// <summary>
        /// Override to indicate if the reflection has been initiated for this type
        /// </summary>
        /// <returns></returns>
        protected override bool IsReflectionInitialized()
        {
            return ms_IsReflectionInitialized;
        }

        /// <summary>
        /// Override to return Type name used in late binding 
        /// Sub-class should override this to initiate all the required fields
        /// </summary>
        /// <see cref="SqlCeLateBinding.InitializeReflection"/>
        /// <see cref="InitializeType"/>
        /// <see cref="IsReflectionInitialized"/>
        protected override void InitializeType()
        {
            // The flag is set only after every lookup here. If a type name fails to resolve and a
            // later lookup throws, the flag stays false and the next construction runs
            // InitializeType again, though the base class will not try to load the assembly a
            // second time.
            IDatabaseService databaseService = ServiceDirectory.GetService<IDatabaseService>();

            //Command
            Type cmdType = ms_Assembly.GetType(databaseService.CommandTypeName);
            ms_Constructor = cmdType.GetConstructor(new Type[] { typeof(string) });
            //Parameters
            Type parameterCollectionType = ms_Assembly.GetType(databaseService.ParameterCollectionTypeName);

            // Passing the collection type as the return type selects the provider's typed
            // Parameters property rather than the one declared on DbCommand.
            ms_Parameters = cmdType.GetProperty("Parameters", parameterCollectionType);

            ms_AddParameter = parameterCollectionType.GetMethod("Add", new Type[] { typeof(string), typeof(SqlDbType) });
            ms_AddParameterWithSize = parameterCollectionType.GetMethod("Add", new Type[] { typeof(string), typeof(SqlDbType), typeof(int) });
            ms_IsReflectionInitialized = true;
        }
        #endregion
    }
}
