namespace Velroren.Ocean.Units
{
    /// <summary>
    /// Converts values from one unit to another.
    /// </summary>
    public interface IUnitConverter
    {
        /// <summary>Returns an enumerator of the converted values.</summary>
        IFloatEnumerator Convert(IFloatEnumerator enumerator);

        /// <summary>Returns a new array of the converted values.</summary>
        float[] Convert(float[] values);

        /// <summary>Converts a range of the array in place.</summary>
        void Convert(float[] values, int startIndex, int length);

        /// <summary>Converts one value.</summary>
        float Convert(float value);

        /// <summary>Returns an enumerator of the converted values.</summary>
        IDoubleEnumerator Convert(IDoubleEnumerator enumerator);

        /// <summary>Returns a new array of the converted values.</summary>
        double[] Convert(double[] values);

        /// <summary>Converts a range of the array in place.</summary>
        void Convert(double[] values, int startIndex, int length);

        /// <summary>Converts one value.</summary>
        double Convert(double value);
    }
}
