/*
 * DateTime case of DiscriminatedValue, holding either a value or nothing. Tag and IsDateTime are
 * fixed, IsSome and DateTimeValue follow the wrapped option, and Empty creates a new valueless
 * instance per call.
 */
using System;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node.Union
{
    internal class DateTimeObject : DiscriminatedValue
    {
        private readonly IStrictOption<DateTime> dateTimeOption;

        public DateTimeObject(DateTime value)
        {
            dateTimeOption = StrictOption.Some(value);
        }

        private DateTimeObject()
        {
            dateTimeOption = StrictOption.None<DateTime>();
        }

        public static DateTimeObject Empty
        {
            get { return new DateTimeObject(); }
        }

        public override DiscriminatedValueTag Tag
        {
            get { return DiscriminatedValueTag.DateTime; }
        }

        public override IStrictOption<DateTime> DateTimeValue
        {
            get { return dateTimeOption; }
        }

        public override bool IsDateTime
        {
            get
            {
                return true;
            }
        }

        public override bool IsSome
        {
            get { return dateTimeOption.IsSome; }
        }

        public override String ToString(IFormatProvider formatProvider)
        {
            if (!dateTimeOption.IsSome)
                return String.Empty;

            // The o format gives the ISO 8601 round-trip form, with fractional seconds plus the
            // offset or Z where the value's kind has one; a missing value gives an empty string.
            return dateTimeOption.Value.ToString("o", formatProvider);
        }
    }
}
