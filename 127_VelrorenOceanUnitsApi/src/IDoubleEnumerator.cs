namespace Velroren.Ocean.Units
{
    /// <summary>
    /// Walks a sequence of double values.
    /// </summary>
    public interface IDoubleEnumerator
    {
        /// <summary>Gets the value at the current position.</summary>
        double Current { get; }

        /// <summary>Moves to the next value; false past the end.</summary>
        bool MoveNext();
    }
}
