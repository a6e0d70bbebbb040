namespace Velroren.Ocean.Units
{
    using System;

    /// <summary>
    /// Walks the values of a double array.
    /// </summary>
    public class DoubleEnumerator : IDoubleEnumerator
    {
        private readonly double[] values;
        private int index = -1;

        public DoubleEnumerator(double[] values)
        {
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            this.values = values;
        }

        public double Current
        {
            get
            {
                if (this.index < 0 || this.index >= this.values.Length)
                {
                    throw new InvalidOperationException();
                }

                return this.values[this.index];
            }
        }

        public bool MoveNext()
        {
            if (this.index < this.values.Length)
            {
                this.index++;
            }

            return this.index < this.values.Length;
        }
    }
}
