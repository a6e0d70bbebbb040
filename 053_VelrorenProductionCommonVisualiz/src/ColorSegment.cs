/*
 * An immutable value holding a colour for the numeric span from StartValue to EndValue.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public class ColorSegment : IColorSegment
    {
        readonly uint color;
        readonly double endValue;
        readonly double startValue;
        /// <summary>
        /// Values are stored as given. Nothing checks that start lies below end, and nothing
        /// interprets the colour bits.
        /// </summary>
        public ColorSegment( double startValue, double endValue, uint color )
        {
            this.color = color;
            this.startValue = startValue;
            this.endValue = endValue;
        }
        #region IColorSegment Members
        public uint Color
        {
            get
            {
                return color;
            }
        }
        public double EndValue
        {
            get
            {
                return endValue;
            }
        }
        public double StartValue
        {
            get
            {
                return startValue;
            }
        }
        #endregion
    }
}
