namespace Velroren.Ocean.Units
{
    /// <summary>
    /// Walks a sequence of float values.
    /// </summary>
    public interface IFloatEnumerator
    {
        /// <summary>Gets the value at the current position.</summary>
        float Current { get; }

        /// <summary>Moves to the next value; false past the end.</summary>
        bool MoveNext();
    }
}
