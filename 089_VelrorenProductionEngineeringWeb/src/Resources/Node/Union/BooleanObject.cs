/*
 * Boolean case of DiscriminatedValue, holding either a value or nothing. Tag and IsBoolean are
 * fixed, while IsSome and BooleanValue follow the wrapped option, and Empty returns a new
 * valueless instance on every call. ToString gives an empty string when there is no value,
 * otherwise True or False.
 */
using System;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node.Union
{
    internal class BooleanObject : DiscriminatedValue
    {
        private readonly IStrictOption<Boolean> booleanOption;

        public BooleanObject(bool value)
        {
            booleanOption = StrictOption.Some(value);
        }

        /// <summary>
        /// Private, so a valueless instance is only obtained through Empty.
        /// </summary>
        private BooleanObject()
        {
            booleanOption = StrictOption.None<Boolean>();
        }

        public override DiscriminatedValueTag Tag
        {
            get { return DiscriminatedValueTag.Boolean; }
        }

        public static BooleanObject Empty
        {
            get { return new BooleanObject(); }
        }

        public override bool IsBoolean
        {
            get { return true; }
        }

        public override bool IsSome
        {
            get
            {
                return booleanOption.IsSome;
            }
        }

        public override IStrictOption<bool> BooleanValue
        {
            get { return booleanOption; }
        }

        public override String ToString(IFormatProvider formatProvider)
        {
            if (!booleanOption.IsSome)
                return String.Empty;

            return booleanOption.Value.ToString(formatProvider);
        }
    }
}
