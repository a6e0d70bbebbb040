/*
 * Wraps a provider parameter, either created through a reflected (string, SqlDbType) constructor
 * or taken from an existing DbParameter, such as the one SqlCeCommand.AddParameter returns.
 * DbType, Value and Direction forward to the DbParameter base API. SqlDbType, which DbParameter
 * lacks, is read and written through a PropertyInfo that InitializeType resolves once and all
 * instances share. AsDbParameter returns the underlying object for code that needs the plain
 * ADO.NET type.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;

using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection.SqlCeClient
{
    internal class SqlCeParameter : SqlCeLateBinding
    {
        private DbParameter m_Parameter;

        #region Static Methods
        public static SqlCeParameter As(DbParameter parameter)
        {
            IDatabaseService databaseService = ServiceDirectory.GetService<IDatabaseService>();
            if (parameter == null)
                return null;

            // Type objects are compared for exact equality, so a subclass of the configured
            // parameter type yields null, as does a parameter from any other provider.
            if (parameter.GetType() == databaseService.ParameterType)
                return new SqlCeParameter(parameter);

            return null;
        }        
        #endregion

        #region Constructor
        public SqlCeParameter(string name, SqlDbType type)
        {
            InitializeReflection();
            // This constructor does not attach the new parameter to any command.
            m_Parameter = (DbParameter)ms_Constructor.Invoke(new object[] { name, type });
        }

        internal SqlCeParameter(DbParameter parameter)
        {
            InitializeReflection();
            this.m_Parameter = parameter;
        }
        #endregion

        #region Public Properties
        public SqlDbType SqlDbType
        {
            get
            {
                // The reflected getter returns a boxed value, which is unboxed to SqlDbType.
                object o = ms_SqlDbType.GetValue(m_Parameter, ms_EmptyArgument);
                return (SqlDbType)o;
            }
            set
            {
                ms_SqlDbType.SetValue(m_Parameter, value, ms_EmptyArgument);
            }
        }

        public DbType DbType
        {         
            get { return m_Parameter.DbType; }
            set 
            {
                m_Parameter.DbType = value; 
            }
        }

        public object Value
        {
            get { return m_Parameter.Value; }
            set 
            {
                m_Parameter.Value = value; 
            }
        }

        public ParameterDirection Direction
        {
            get { return m_Parameter.Direction; }
            set 
            {
                m_Parameter.Direction = value; 
            }
        }
        #endregion

        #region Public Methods
        public DbParameter AsDbParameter()
        {
            return m_Parameter;
        }
        #endregion

        #region SqlCeLateBinging
        private static bool ms_IsReflectionInitialized = false;
        private static ConstructorInfo ms_Constructor = null;
        private static PropertyInfo ms_SqlDbType = null;

        protected override bool IsReflectionInitialized()
        {
            return ms_IsReflectionInitialized;
        }

        protected override void InitializeType()
        {
            IDatabaseService databaseService = ServiceDirectory.GetService<IDatabaseService>();

            Type type = ms_Assembly.GetType(databaseService.ParameterTypeName);
            ms_Constructor = type.GetConstructor(new Type[] { typeof(string), typeof(SqlDbType) });
            ms_SqlDbType = type.GetProperty("SqlDbType");
            // The flag is set last, so a failing lookup leaves it false and the next construction
            // retries InitializeType.
            ms_IsReflectionInitialized = true;
        }
        #endregion
    }
}
