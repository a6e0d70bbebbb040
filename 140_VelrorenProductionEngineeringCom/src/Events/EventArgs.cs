using System;

namespace Velroren.Production.Engineering.Common.Events
{
    /// <summary>
    /// Event arguments that carry one value.
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; }
    }
}
