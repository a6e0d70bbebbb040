using System;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// DbIOBase class is base class for transaction enabled DbIO instances
    /// </summary>
    public abstract class DbIOBase : TransactionBase, IDisposable
    {
        // db IO instances
        protected DbIO dbIO;

        // to detect if the instance is being Disposed
        private bool _isDisposed;
        
        /// <summary>
        /// DbIOBase constructor
        /// </summary>
        /// <param name="bOFM">set to true if this instance is for OFM application</param>
        public DbIOBase(bool bOFM)
        {
            // initialize dbIO instance
            dbIO = new DbIO(bOFM);
            // GetType() returns the concrete subclass, so a derived class named WellIO is recorded
            // as "WellIO", not "DbIOBase".
            dbIO.ClassOwner = GetType().Name;
        }

        /// <summary>
        /// DbIOBase constructor
        /// </summary>
        /// <param name="appId">AppId instance of the application</param>
        public DbIOBase(string appId)
        {
            // create dbIO instance
            dbIO = new DbIO(appId);
            dbIO.ClassOwner = GetType().Name;
        }
        /// <summary>
        /// Read only property for DbIO instance
        /// </summary>
        public DbIO DbIOInstance
        {
            get { return dbIO; }
        }

        /// <summary>
        /// Class destructor
        /// </summary>
        ~DbIOBase()
        {
            Dispose(false);
        }

        /// <summary>
        /// Release allocated resources
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
            // Keeps the finalizer from running after an explicit Dispose; otherwise base.Dispose
            // would be called a second time from the finalizer thread.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release manages resources
        /// </summary>
        /// <param name="disposing">Set to true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!_isDisposed)
            {
                // free managed resources
                if (disposing && dbIO != null) {
                    // The _isDisposed flag ensures the helper is disposed only once, even if
                    // Dispose is called repeatedly; base.Dispose still runs on every call.
                    dbIO.Dispose();
                }

                // Indicate that the instance has been disposed.
                _isDisposed = true;
            }

            // call the base class implementation
            base.Dispose(disposing);
        }
    }
}
