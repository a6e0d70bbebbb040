/*
 * Parameter whose value is picked from a list of options. Value or DefaultValue holds an Option,
 * and the actual value returned is that option's own Value. Clone copies the option list one
 * option at a time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(Parameter))]
    public class OptionParameter : Parameter
    {
        public OptionParameter()
        {
            Options = new List<Option>();
        }

        [DataMember]
        public ICollection<Option> Options { get; private set; }

        /// <summary>
        /// Falls back to DefaultValue only when Value is null. Whichever is used must be a non-null
        /// Option, or the cast or the member access fails.
        /// </summary>
        public override Object GetActualValue()
        {
            if (Value == null)
            {
                var option = (Option)DefaultValue;
                return option.Value;
            }
            var o2 = (Option)Value;
            return o2.Value;
        }

        /// <summary>
        /// Options are copied through each Option's Clone. Value and DefaultValue are assigned as
        /// references, so they still point at the source's objects.
        /// </summary>
        public override Parameter Clone()
        {
            var param = new OptionParameter { Name = Name, DisplayName = DisplayName, UnitClass = UnitClass, Measurement = Measurement, Value = Value, DefaultValue = DefaultValue };
            foreach (var option in Options)
            {
                param.Options.Add(option.Clone());
            }
            return param;
        }
    }
}
