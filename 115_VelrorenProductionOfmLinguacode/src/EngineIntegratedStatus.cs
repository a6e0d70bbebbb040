/*
 * Wraps a status entry so that it stays registered with the engine's plug-in manager while it is
 * alive. Construction pushes the wrapper onto the manager, and Dispose pops it before disposing
 * the wrapped status. The status members forward to the wrapped implementation, and reader
 * requests go to the given reader source.
 */
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Ofm.Linguacode
{
    /// <summary>
    /// Creates an engine-scoped status that registers and unregisters with the engine upon construction/disposal.
    /// </summary>
    class EngineIntegratedStatus : IStatus, IStatusReaderSource
    {
        private readonly IStatus _implementation;
        private readonly IStatusReaderSource _readerSource;

        public EngineIntegratedStatus(IStatus implementation, IStatusReaderSource readerSource)
        {
            if (implementation == null)
            {
                throw new System.ArgumentNullException(nameof(implementation));
            }

            if (readerSource == null)
            {
                throw new System.ArgumentNullException(nameof(readerSource));
            }

            _implementation = implementation;
            _readerSource = readerSource;

            // Pushing last means the wrapper is registered only after both arguments have passed
            // their null checks.
            OFMCalcEngine.CPluginManager.Instance().PushStatus(this);
        }

        #region Implementation of IStatus

        public IStatus AddStatusEntry(StatusEntryKind kind, System.DateTime timestamp, System.Guid classification, string message, string description,
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> additionalProperties)
        {
            return _implementation.AddStatusEntry(kind, timestamp, classification, message, description, additionalProperties);
        }
        #endregion

        #region Implementation of IDisposable


        public void Dispose()
        {
            // Popped first, so the manager no longer holds this wrapper when the wrapped status is
            // disposed.
            OFMCalcEngine.CPluginManager.Instance().PopStatus(this);
            _implementation.Dispose();
        }
        #endregion

        #region Implementation of IStatusFlags

        public bool HasErrors => _implementation.HasErrors;

        public bool HasWarnings => _implementation.HasWarnings;
        #endregion

        #region Implementation of IStatusReaderSource

        public IStatusReader GetSourcedObject()
        {
            return _readerSource.GetSourcedObject();
        }
        #endregion
    }
}
