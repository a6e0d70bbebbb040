using System;

namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// A started program: its output lines, its end, and a way to stop it.
    /// </summary>
    public interface IObservableProcess : IDisposable
    {
        bool Terminate(int millisecondsToWait);
        IDisposable Subscribe(Action<string> onInfo, Action<Exception> onError, Action onCompleted);
    }
}
