namespace Velroren.Ocean.Units
{
    using System;

    /// <summary>
    /// Converts the values of another enumerator as it is walked.
    /// </summary>
    public class ConvertingDoubleEnumerator : IDoubleEnumerator
    {
        private readonly IDoubleEnumerator source;
        private readonly IUnitConverter converter;

        public ConvertingDoubleEnumerator(IDoubleEnumerator source, IUnitConverter converter)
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

        public double Current
        {
            get { return this.converter.Convert(this.source.Current); }
        }

        public bool MoveNext()
        {
            return this.source.MoveNext();
        }
    }
}
