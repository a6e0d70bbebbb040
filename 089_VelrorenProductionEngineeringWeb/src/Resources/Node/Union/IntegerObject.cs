/*
 * Integer case of DiscriminatedValue, holding either a value or nothing. Tag and IsInteger are
 * fixed, IsSome and IntegerValue follow the wrapped option, and Empty creates a new valueless
 * instance per call.
 */
using System;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node.Union
{
    internal class IntegerObject : DiscriminatedValue
    {
        private readonly IStrictOption<Int32> integerOption;

        public IntegerObject(int value)
        {
            integerOption = StrictOption.Some(value);
        }

        /// <summary>
        /// Private, so a valueless instance comes only from Empty.
        /// </summary>
        private IntegerObject()
        {
            integerOption = StrictOption.None<Int32>();
        }

        public static IntegerObject Empty
        {
            get { return new IntegerObject(); }
        }

        public override DiscriminatedValueTag Tag
        {
            get { return DiscriminatedValueTag.Integer; }
        }

        public override IStrictOption<Int32> IntegerValue
        {
            get { return integerOption; }
        }

        public override bool IsInteger
        {
            get
            {
                return true;
            }
        }

        public override bool IsSome
        {
            get { return integerOption.IsSome; }
        }

        public override String ToString(IFormatProvider formatProvider)
        {
            if (!integerOption.IsSome)
                return String.Empty;

            // The format provider decides culture-specific parts such as the negative sign; a
            // missing value gives an empty string.
            return integerOption.Value.ToString(formatProvider);
        }
    }
}
