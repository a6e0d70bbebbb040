/*
 * Double case of DiscriminatedValue, holding either a value or nothing. Tag and IsDouble are
 * fixed, IsSome and DoubleValue follow the wrapped option, and Empty creates a new valueless
 * instance per call.
 */
using System;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node.Union
{
    internal class DoubleObject : DiscriminatedValue
    {
        private readonly IStrictOption<double> doubleOption;

        private DoubleObject()
        {
            doubleOption = StrictOption.None<double>();
        }

        public DoubleObject(double value)
        {
            doubleOption = StrictOption.Some(value);
        }

        public static DoubleObject Empty
        {
            get { return new DoubleObject(); }
        }

        public override DiscriminatedValueTag Tag
        {
            get { return DiscriminatedValueTag.Double; }
        }

        public override IStrictOption<double> DoubleValue
        {
            get { return doubleOption; }
        }

        public override bool IsDouble
        {
            get
            {
                return true;
            }
        }

        public override bool IsSome
        {
            get
            {
                return doubleOption.IsSome;
            }
        }

        public override String ToString(IFormatProvider formatProvider)
        {
            if (!doubleOption.IsSome)
                return String.Empty;

            // The format provider sets the decimal separator: 1.5 gives 1.5 under the invariant
            // culture and 1,5 under a culture that uses a comma. A missing value gives an empty
            // string.
            return doubleOption.Value.ToString(formatProvider);
        }
    }
}
