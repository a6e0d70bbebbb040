using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using static Velroren.Production.Common.Diagnostics.Status;

namespace Velroren.Production.Ofm.Linguacode
{
    /// <summary>
    /// Real implementation of the IStatus interface for OFM Api Status class.  Implements the *entire*
    /// IStatus interface by calling into an implementation. However, legacy status entries are decorated to
    /// wrap inside of an EngineIntegratedStatus instance, so that they are pushed out of scope upon
    /// disposal/destruction of the status entry.
    /// The motivation behind the design is to propagate the status entry up to the engine's status entry
    /// for information in the "Workspace Report" feature of OFM. 
    /// </summary>
    internal class PlatformApiStatus : IStatus, IStatusReaderSource
    {
        ApiScopedImplementation _implementation = new ApiScopedImplementation();

        #region Implementation of IStatus

        public IStatus AddStatusEntry(StatusEntryKind kind, System.DateTime timestamp, System.Guid classification, string message, string description, IEnumerable<KeyValuePair<string, string>> additionalProperties)
        {
            var status = _implementation.AddStatusEntry(kind, timestamp, classification, message, description, additionalProperties);
            // A null entry is passed through; otherwise each entry is wrapped so it is pushed onto
            // the engine's status while it lives.
            return status == null ? null : new EngineIntegratedStatus(status, this);
        }
        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            ((System.IDisposable)_implementation).Dispose();
        }
        #endregion

        #region Implementation of IStatusFlags

        public bool HasErrors => _implementation.HasErrors;

        public bool HasWarnings => _implementation.HasWarnings;
        #endregion

        #region Implementation of IStatusReaderSource
        /// <summary>
        /// This instance serves as the reader source for every wrapped entry it creates.
        /// </summary>
        public IStatusReader GetSourcedObject()
        {
            return _implementation.GetStatusReader();
        }
        #endregion
    }
}
