using System;
using System.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Interfaces
{
    /// <summary>
    /// IDbCommand provider that a FEAT3.1 compatible action could use
    /// </summary>
    public interface IFeatCompatibleCommandProvider : IDisposable
    {
        /// <summary>
        /// Gets the current IDbCommand object
        /// </summary>
        IDbCommand Command { get; }

        /// <summary>
        /// Insert into a compatibility data source
        /// </summary>
        /// <param name="version">version</param>
        /// <param name="message">message</param>
        void InsertRow(int version, string message);
    }
}
