/*
 * String case of DiscriminatedValue, holding either a string or nothing. Tag and IsString are
 * fixed, IsSome and StringValue follow the wrapped option, and Empty creates a new valueless
 * instance per call.
 */
using System;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node.Union
{
    internal class StringObject : DiscriminatedValue
    {
        private readonly IStrictOption<string> stringOption;

        public override DiscriminatedValueTag Tag
        {
            get { return DiscriminatedValueTag.String; }
        }

        /// <summary>
        /// Unlike the other union types, this valueless constructor is public, so new
        /// StringObject() is equivalent to Empty.
        /// </summary>
        public StringObject()
        {
            stringOption = StrictOption.None<string>();
        }

        public StringObject(string str)
        {
            stringOption = StrictOption.Apply(str);
        }

        public static StringObject Empty
        {
            get { return new StringObject(); }
        }

        public override bool IsString
        {
            get
            {
                return true;
            }
        }

        public override bool IsSome
        {
            get { return stringOption.IsSome; }
        }

        public override IStrictOption<string> StringValue
        {
            get { return stringOption; }
        }

        public override string ToString(IFormatProvider formatProvider)
        {
            if (!stringOption.IsSome)
                return string.Empty;

            // The format provider is not used; the stored string is returned as is.
            return stringOption.Value;
        }
    }
}
