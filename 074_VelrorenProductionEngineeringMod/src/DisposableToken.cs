namespace Velroren.Production.Engineering.Model.Infrastructure
{
    using global::System;
    using global::System.Threading;

    /// <summary>
    /// Runs an action when it is disposed, once; optionally runs another action when it is made.
    /// </summary>
    public sealed class DisposableToken : IDisposable
    {
        private Action m_OnDispose;
        private Action m_OnCreate;

        public DisposableToken(Action onDispose)
        {
            m_OnDispose = onDispose;
        }

        /// <summary>Runs <paramref name="onCreate"/> now when <paramref name="runNow"/> is set.</summary>
        public DisposableToken(Action onCreate, Action onDispose, bool runNow)
            : this(onDispose)
        {
            if (runNow)
            {
                onCreate();
            }
            else
            {
                m_OnCreate = onCreate;
            }
        }

        /// <summary>Runs <paramref name="onCreate"/> now (unless <paramref name="runNow"/> is off) and <paramref name="onDispose"/> on disposing when <paramref name="executeOnDisposing"/> is set.</summary>
        public DisposableToken(Action onCreate, Action onDispose, bool runNow = true, bool executeOnDisposing = true)
            : this(onCreate, executeOnDisposing ? onDispose : null, runNow)
        {
        }

        /// <summary>
        /// Runs a create action that was not run at construction, once; until then, disposing
        /// runs nothing either.
        /// </summary>
        public void Activate()
        {
            Interlocked.Exchange(ref m_OnCreate, null)?.Invoke();
        }

        /// <summary>True once the token has been disposed after it was activated.</summary>
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (m_OnCreate != null)
            {
                return;
            }

            IsDisposed = true;
            Interlocked.Exchange(ref m_OnDispose, null)?.Invoke();
        }
    }
}
