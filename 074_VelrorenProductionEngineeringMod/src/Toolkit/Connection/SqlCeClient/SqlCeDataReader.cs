/*
 * Forwards reads on a provider data reader through the DbDataReader API, for instances handed out
 * by SqlCeCommand.ExecuteReader. Nothing type-specific is bound by reflection, so constructing one
 * only makes the base class attempt its one-time load of the provider assembly.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection.SqlCeClient
{
    internal class SqlCeDataReader : SqlCeLateBinding, IDisposable
    {
        private DbDataReader m_Reader;

        #region Constructor
        public SqlCeDataReader(IDataReader reader)
        {
            InitializeReflection();
            // A reader that is not a DbDataReader leaves the field null.
            this.m_Reader = reader as DbDataReader;
        }

        #endregion


        #region Public Methods
        public bool Read()
        {
            return m_Reader.Read();
        }
        
        public void Close()
        {
            m_Reader.Close();
        }

        public string GetString(int ordinal)
        {
            return m_Reader.GetString(ordinal);
        }
        
        public DateTime GetDateTime(int ordinal)
        {
            return m_Reader.GetDateTime(ordinal);
        }

        public object GetValue(int ordinal)
        {
            return m_Reader.GetValue(ordinal);
        }

        public Int64 GetBytes(int ordinal, Int64 dataOffset, byte[] buffer, int bufferOffset, int count)
        {
            return m_Reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, count);
        }

        public string GetDataTypeName(int ordinal)
        {
            return m_Reader.GetDataTypeName(ordinal);
        }

        public bool IsDBNull(int ordinal)
        {
            return m_Reader.IsDBNull(ordinal);
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            if (this.m_Reader != null)
            {
                // Unlike a command wrapper made by SqlCeCommand.As, this wrapper always disposes
                // the reader it holds, then clears the field so a repeated Dispose does nothing.
                m_Reader.Dispose();
                this.m_Reader = null;
            }
        }
        #endregion

        #region SqlCeLateBinging
        private static bool ms_IsReflectionInitialized = false;
        protected override bool IsReflectionInitialized()
        {
            return ms_IsReflectionInitialized;
        }

        protected override void InitializeType()
        {
            // There are no members to resolve, so the flag is set at once.
            ms_IsReflectionInitialized = true;
        }
        #endregion
    }
}
