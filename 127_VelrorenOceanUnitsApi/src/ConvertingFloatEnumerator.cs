namespace Velroren.Ocean.Units
{
    using System;

    /// <summary>
    /// Converts the values of another enumerator as it is walked.
    /// </summary>
    public class ConvertingFloatEnumerator : IFloatEnumerator
    {
        private readonly IFloatEnumerator source;
        private readonly IUnitConverter converter;

        public ConvertingFloatEnumerator(IFloatEnumerator source, IUnitConverter converter)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (converter == null)
            {
                throw new ArgumentNullException("converter");
            }

            this.source = source;
            this.converter = converter;
        }

        public float Current
        {
            get { return this.converter.Convert(this.source.Current); }
        }

        public bool MoveNext()
        {
            return this.source.MoveNext();
        }
    }
}
