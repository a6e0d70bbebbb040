/*
 * A plugin parameter with lower and upper limits. It can check its value against those limits and
 * copy itself along with the limits.
 */
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(Parameter))]
    public class RangeParameter : Parameter
    {
        [DataMember]
        public Object LowerLimit { get; set; }
        [DataMember]
        public Object UpperLimit { get; set; }

        public bool IsValidValue
        {
	        get 
	        { 
                // A null value always counts as valid, whatever the limits are.
                if (null == this.Value)
                {
                    return true;
                }

                // Check the compare interface on the value to see if it exists
                var value = this.Value as IComparable;
                if (null != value)
                {
                    // Both limits are inclusive: with limits 1 and 10, the values 1, 5 and 10 pass
                    // and 11 fails. The limits are passed to the value's own CompareTo as objects,
                    // so they must be of a type it accepts.
                    return value.CompareTo(LowerLimit) >= 0 &&
                           value.CompareTo(UpperLimit) <= 0;
                }
                else
                {
                    // A non-null value that does not implement IComparable throws instead of
                    // returning false.
                    throw new NotImplementedException("This RangeParameter is not comparable");
                }
	        }
        }

        public override Parameter Clone()
        {
            // The clone receives the same object references for Value, DefaultValue and the
            // limits.
            var clone = new RangeParameter() { Name = this.Name, DisplayName = this.DisplayName, UnitClass = this.UnitClass,
                                                Measurement= this.Measurement, Value=this.Value, DefaultValue=this.DefaultValue,
                                                LowerLimit=this.LowerLimit, UpperLimit=this.UpperLimit};
            return clone;
        }
    }
}
