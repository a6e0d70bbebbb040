namespace Velroren.Ocean.Units
{
    using System;

    /// <summary>
    /// Thrown when a named catalog, system, measurement or unit does not exist.
    /// </summary>
    public class NotFoundException : Exception
    {
        public NotFoundException(string message)
            : base(message)
        {
        }
    }
}
