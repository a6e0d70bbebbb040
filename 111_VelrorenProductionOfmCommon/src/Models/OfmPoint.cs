// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Common.Models
{
    /// <summary>
    /// A stored point (a vertex of a figure or a custom axis point).
    /// </summary>
    public class OfmPoint : AnalysisProperty<OfmPoint>
    {
        public double X
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        public double Y
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.X, "X");
            typeBuilder.AddProperty(this, x => x.Y, "Y");
        }
    }
}
