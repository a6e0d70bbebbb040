namespace Velroren.Ocean.Units
{
    using System;

    /// <summary>
    /// Thrown when a service cannot be set up.
    /// </summary>
    public class IncompleteStateException : Exception
    {
        public IncompleteStateException(string message)
            : base(message)
        {
        }
    }
}
