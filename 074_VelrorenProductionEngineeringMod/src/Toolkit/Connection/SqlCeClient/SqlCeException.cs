/*
 * Exposes the Number property of the provider's exception type, read through reflection so no
 * compile-time reference to the provider is needed. As filters a DbException by its full type
 * name. The PropertyInfo is resolved once and shared by all instances.
 */
using System;
using System.Data.Common;
using System.Reflection;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection.SqlCeClient
{
    internal class SqlCeException : SqlCeLateBinding
    {
        private DbException m_Exception;

        #region Constructor
        public static SqlCeException As(DbException exception)
        {
            if (exception == null)
                return null;

            // ms_TypeName is a static string, so this check works before any reflection has been
            // set up.
            if (exception.GetType().FullName == ms_TypeName)
                return new SqlCeException(exception);

            return null;
        }
        #endregion

        #region Constructor
        public SqlCeException(DbException exception)
        {
            InitializeReflection();
            this.m_Exception = exception;
        }
        #endregion

        public int Number
        {
            get
            {
                // -1000 is returned when no Number property has been resolved.
                if (ms_Number == null)
                    return -1000;

                // The value is read through reflection and unboxed to int.
                return (int)ms_Number.GetValue(m_Exception, ms_EmptyArgument);
            }
        }

        #region SqlCeLateBinging
        private static string ms_TypeName = "System.Data.SqlServerCe.SqlCeException";
        private static bool ms_IsReflectionInitialized = false;
        private static PropertyInfo ms_Number = null;
        

        protected override bool IsReflectionInitialized()
        {
            return ms_IsReflectionInitialized;
        }

        protected override void InitializeType()
        {
            Type excType = ms_Assembly.GetType(ms_TypeName);
            ms_Number = excType.GetProperty("Number");
            ms_IsReflectionInitialized = true;
        }
        #endregion
    }
}
