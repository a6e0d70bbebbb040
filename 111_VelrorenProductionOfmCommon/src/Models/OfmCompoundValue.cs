// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Common.Models
{
    /// <summary>
    /// A stored setting with a default value, a custom value and a flag telling which applies.
    /// New values use the default.
    /// </summary>
    public class OfmCompoundValue<T> : AnalysisProperty<OfmCompoundValue<T>> where T : IComparable
    {
        public OfmCompoundValue()
        {
            IsDefaultValue = true;
        }

        public T DefaultValue
        {
            get { return GetPropertyValue<T>(); }
            set { SetPropertyValue(value); }
        }

        public T CustomValue
        {
            get { return GetPropertyValue<T>(); }
            set { SetPropertyValue(value); }
        }

        public bool IsDefaultValue
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.DefaultValue, "Default Value");
            typeBuilder.AddProperty(this, x => x.CustomValue, "Custom Value");
            typeBuilder.AddProperty(this, x => x.IsDefaultValue, "Is Default Value");
        }
    }
}
