using System;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Basics
{
    /// <summary>
    /// Describes an n-dimensional extent.
    /// </summary>
    [Serializable]
        public sealed class ExtentKd : ExtentKdBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ExtentKd()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="nDims">Number of dimensions this object must have.</param>
        public ExtentKd(int nDims)
            : base(nDims)
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="rhs">Right hand side.</param>
        public ExtentKd(ExtentKd rhs)
            : base(rhs)
        {
        }

        /// <summary>
        /// Convenience constructor.
        /// </summary>
        /// <param name="rhs">Per dimension extent.</param>
        public ExtentKd(Extent[] rhs)
            : base(rhs.Length, rhs)
        {
        }

        /// <summary>
        /// Return a clone.
        /// </summary>
        /// <returns>A clone.</returns>
        public override object Clone()
        {
            return new ExtentKd(this);
        }

        /// <summary>
        /// Calculate the intersection of the extent and the given extent.
        /// </summary>
        /// <param name="other">The other extent.</param>
        /// <returns>The extent of the intersection.</returns>
        /// <remarks>
        /// The precondition returned extent has the same dimensionality
        /// as the minimum dimensionality of the extent objects.
        /// </remarks>
        public ExtentKd Intersection(ExtentKd other)
        {
            // Other is checked before its DimensionCount is read in the next step.
            ArgumentValidation.CheckForNullReference(other, "other");

            // The result gets the smaller dimension count, so extra dimensions of the larger
            // operand are dropped rather than causing an error.
            ExtentKd result = new ExtentKd(Math.Min(this.DimensionCount, other.DimensionCount));
            // The base routine fills the result in place, and neither operand is modified.
            ExtentKd.Intersection(this, other, result);
            return result;
        }
    }
}
