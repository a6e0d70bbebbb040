// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Common.Models
{
    /// <summary>
    /// A stored text, so texts can be kept in an OfmList.
    /// </summary>
    public class OfmString : AnalysisProperty<OfmString>
    {
        public string Value
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public override string ToString()
        {
            return Value;
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.Value, "Value");
        }
    }
}
