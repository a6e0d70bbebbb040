using System;

namespace Velroren.Production.Ofm.SecurityProviderShim
{
    /// <summary>
    /// A class which allows disposal of objects on the memory of remote tasks (i.e. in different app-domains)
    /// </summary>
    /// <typeparam name="T">The type of object to dispose</typeparam>
    public sealed class RemoteHandle<T> : IDisposable where T : class
    {
        private T _value;

        ~RemoteHandle()
        {
            Dispose(true);
        }

        public RemoteHandle(T value)
        {
            System.Diagnostics.Debug.Assert(value is MarshalByRefObject);
            _value = value;
        }

        /// <summary>
        /// Access to an object on a remote task (i.e. in a different app-domain)
        /// </summary>
        public T Value
        {
            get { return _value; }
        }

        public void Dispose()
        {
            Dispose(false);
        }

        private void Dispose(bool disposing)
        {
            var disposable = _value;

            if (disposable != null)
            {
                _value = null;
                (disposable as IDisposable)?.Dispose();
            }

            if (!disposing)
            {
                GC.SuppressFinalize(this);
            }
        }
    }
}
