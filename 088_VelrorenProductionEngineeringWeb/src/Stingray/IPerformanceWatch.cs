/*
 * A disposable watch that prints elapsed time, with optional additional text.
 */
using System;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public interface IPerformanceWatch : IDisposable
    {
        void PrintElapsed(string additional=null);
    }
}
