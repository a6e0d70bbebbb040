/*
 * Groups several decline curves under one container that holds their list and an accumulative
 * flag, both kept in the base class's named property store. The parameterless constructor creates
 * the empty list and a compound colour. The named constructor chains to it and then writes the
 * variable and phase names onto ContainerVariable. CreateOfmType shows the list and the flag in
 * the properties pane and ribbon.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries
{
    public class OfmDcaCurveContainer : OfmCurveContainer
    {
        public OfmList<OfmDcaCurveBase> DcaCurves
        {
            get
            {
                return GetPropertyValue<OfmList<OfmDcaCurveBase>>(nameof(DcaCurves));
            }

            set
            {
                SetPropertyValue(value, nameof(DcaCurves));
            }
        }

        public bool IsAccumulative
        {
            get { return GetPropertyValue<bool>(nameof(IsAccumulative)); }
            set { SetPropertyValue(value, nameof(IsAccumulative)); }
        }

        public OfmDcaCurveContainer()
        {
            DcaCurves = new OfmList<OfmDcaCurveBase>();
            Color = new CompoundColorProperty();
            IsAccumulative = false;
        }

        /// <summary>
        /// Chaining to this() makes sure DcaCurves and Color exist before the names are written.
        /// </summary>
        public OfmDcaCurveContainer(string variableName, string phaseName, bool isAccumulative = false) : this()
        {
            ContainerVariable.VariableName = variableName;
            ContainerVariable.PhaseName = phaseName;
            IsAccumulative = isAccumulative;
        }

        /// <summary>
        /// Registers the base properties first, then the curve list and the flag.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);

            typeBuilder.AddProperty(this, x => x.DcaCurves).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.IsAccumulative).SetShowInPropertiesPane().SetShowInRibbon();
        }
    }




}
