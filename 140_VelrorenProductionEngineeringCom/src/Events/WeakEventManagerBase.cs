using System.Windows;

namespace Velroren.Production.Engineering.Common.Events
{
    /// <summary>
    /// A weak event manager of one kind of source, with the one manager of its type and a way to
    /// drop every listener of a source at once (when the source goes, as the unit settings do on close).
    /// </summary>
    public abstract class WeakEventManagerBase<TManager, TSource> : WeakEventManager
        where TManager : WeakEventManagerBase<TManager, TSource>, new()
    {
        public static TManager Current
        {
            get
            {
                var manager = (TManager)GetCurrentManager(typeof(TManager));
                if (manager == null)
                {
                    manager = new TManager();
                    SetCurrentManager(typeof(TManager), manager);
                }

                return manager;
            }
        }

        /// <summary>Stops listening to the source and forgets all of its listeners.</summary>
        public void Purge(TSource source)
        {
            if (source == null || this[source] == null)
                return;

            this.StopListening(source);
            this.Remove(source);
        }
    }
}
