namespace Velroren.Ocean.Units.Extensible.Impl
{
    using Velroren.Ocean.Core;

    internal partial class ExtensibleUnitConverterImpl
    {
        public virtual float[] Convert(float[] values)
        {
            ArgumentValidation.CheckForNullReference(values, "values");
            float[] converted = (float[])values.Clone();
            this.Convert(converted, 0, converted.Length);
            return converted;
        }

        public virtual void Convert(float[] values, int startIndex, int length)
        {
            ArgumentValidation.CheckForNullReference(values, "values");
            testArgumentRange(startIndex, length, values.Length);
            for (int index = startIndex; index < startIndex + length; index++)
            {
                values[index] = this.Convert(values[index]);
            }
        }

        public virtual double[] Convert(double[] values)
        {
            ArgumentValidation.CheckForNullReference(values, "values");
            double[] converted = (double[])values.Clone();
            this.Convert(converted, 0, converted.Length);
            return converted;
        }

        public virtual void Convert(double[] values, int startIndex, int length)
        {
            ArgumentValidation.CheckForNullReference(values, "values");
            testArgumentRange(startIndex, length, values.Length);
            for (int index = startIndex; index < startIndex + length; index++)
            {
                values[index] = this.Convert(values[index]);
            }
        }
    }
}
