namespace Velroren.Ocean.Units.Impl
{
    internal partial class UnitConverterImpl
    {
        public virtual float[] Convert(float[] values)
        {
            testArrayArgument(values);
            float[] converted = (float[])values.Clone();
            this.Convert(converted, 0, converted.Length);
            return converted;
        }

        public virtual void Convert(float[] values, int startIndex, int length)
        {
            testArrayArgument(values);
            testArgumentRange(startIndex, length, values.Length);
            for (int index = startIndex; index < startIndex + length; index++)
            {
                values[index] = this.Convert(values[index]);
            }
        }

        public virtual double[] Convert(double[] values)
        {
            testArrayArgument(values);
            double[] converted = (double[])values.Clone();
            this.Convert(converted, 0, converted.Length);
            return converted;
        }

        public virtual void Convert(double[] values, int startIndex, int length)
        {
            testArrayArgument(values);
            testArgumentRange(startIndex, length, values.Length);
            for (int index = startIndex; index < startIndex + length; index++)
            {
                values[index] = this.Convert(values[index]);
            }
        }
    }
}
