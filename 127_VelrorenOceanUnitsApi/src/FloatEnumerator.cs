namespace Velroren.Ocean.Units
{
    using System;

    /// <summary>
    /// Walks the values of a float array.
    /// </summary>
    public class FloatEnumerator : IFloatEnumerator
    {
        private readonly float[] values;
        private int index = -1;

        public FloatEnumerator(float[] values)
        {
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            this.values = values;
        }

        public float Current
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
