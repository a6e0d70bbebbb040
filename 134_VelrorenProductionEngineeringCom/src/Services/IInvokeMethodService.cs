using System;

namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// Runs work on the application's user-interface thread.
    /// </summary>
    public interface IInvokeMethodService
    {
        void BeginInvoke(Action method, PipesimDispatcherPriority priority);
    }

    /// <summary>
    /// Priorities of queued work, with the values of the dispatcher priorities they stand for.
    /// </summary>
    public enum PipesimDispatcherPriority
    {
        ContextIdle = 3,
        Background = 4,
        Loaded = 6,
        Normal = 9,
        Send = 10,
        // Named by callers of another version; no value of this model sets them.
        Render = 7,
    }
}
