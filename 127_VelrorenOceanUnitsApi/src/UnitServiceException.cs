namespace Velroren.Ocean.Units
{
    using System;

    /// <summary>
    /// Thrown when the unit service cannot do what is asked.
    /// </summary>
    public class UnitServiceException : Exception
    {
        public UnitServiceException(string message)
            : base(message)
        {
        }
    }
}
