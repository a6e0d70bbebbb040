using System;

namespace Velroren.Production.Engineering.Common.Events
{
    /// <summary>Event data that carries one value.</summary>
    public class DataEventArgs<T> : EventArgs
    {
        public DataEventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; }
    }
}
