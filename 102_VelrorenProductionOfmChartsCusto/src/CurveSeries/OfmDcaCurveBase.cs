/*
 * Describes a chart curve that records the algorithm, source, case, phase, parameter type and
 * whether it shows accumulated values, with each setting kept in the base class's named property
 * store through GetPropertyValue and SetPropertyValue. The full constructor stores those settings
 * first and then picks default styling from them. Saved curves get a wide aqua line at half
 * transparency. Other curves get a colour chosen by algorithm, and accumulative curves switch to a
 * dotted line. CreateOfmType adds the six settings to the properties pane and ribbon after the
 * base type's own properties.
 */
using Infragistics.Windows.DataPresenter;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Series;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries
{
    public class OfmDcaCurveBase : OfmCurveBase
    {
        /// <summary>
        /// Sets no settings or styling, so every value comes from the base class and its property
        /// store.
        /// </summary>
        public OfmDcaCurveBase()
        {
        }

        /// <summary>
        /// Worked case: Saved with isAccumulative true gives aqua, transparency 0.5, thickness 6
        /// and a dotted line. A non-saved Arps curve that is not accumulative keeps thickness 2 and
        /// never has Color assigned here.
        /// </summary>
        public OfmDcaCurveBase(EntityIdentifier identifier, string variableName, string caseName, string phaseName, AlgorithmType algorithmType, SourceType sourceType, bool isAccumulative = false)
            : base(identifier, variableName)
        {
            AlgorithmType = algorithmType;
            SourceType = sourceType;
            CaseName = caseName;
            PhaseName = phaseName;
            IsAccumulative = isAccumulative;

            // These defaults apply unless a branch below overrides them, so the saved branch can
            // replace the thickness 2 and the transparency 1.
            CLineThickness.DefaultValue = 2;
            CMarkerSize.DefaultValue = 1;
            ColorTransparency = 1;

            // This branch never reads algorithmType, so every saved curve looks the same whatever
            // its algorithm.
            if (sourceType == SourceType.Saved)
            {
                Color = new OfmColor(Colors.Aqua.R, Colors.Aqua.G, Colors.Aqua.B);
                ColorTransparency = 0.5;
                CLineThickness.DefaultValue = 6;
                // Reads the property rather than the argument, so the IsAccumulative assignment
                // above must run before this point.
                if (IsAccumulative)
                {
                    CLineType.DefaultValue = OfmLineType.Dot.ToString();
                }
            }
            else
            {

                // An algorithm not listed here matches no case and keeps the defaults set above,
                // with no colour assigned.
                switch (algorithmType)
                {
                    case AlgorithmType.Arps:
                        // Only accumulative Arps curves get a colour here, which is coral together
                        // with a dotted line one unit thick.
                        if (isAccumulative)
                        {
                            Color = new OfmColor(Colors.Coral.R, Colors.Coral.G, Colors.Coral.B);
                            CLineType.DefaultValue = OfmLineType.Dot.ToString();
                            CLineThickness.DefaultValue = 1;
                        }
                        break;
                    case AlgorithmType.Gringarten:
                        Color = new OfmColor(Colors.Black.R, Colors.Black.G, Colors.Black.B);
                        // For accumulative curves the colour stays the same and only the line type
                        // and the thickness 1 differ from the plain curve.
                        if (isAccumulative)
                        {
                            CLineType.DefaultValue = OfmLineType.Dot.ToString();
                            Color = new OfmColor(Colors.Black.R, Colors.Black.G, Colors.Black.B);
                            CLineThickness.DefaultValue = 1;
                        }
                        break;
                    case AlgorithmType.Fetkovich:
                        Color = new OfmColor(Colors.DarkGreen.R, Colors.DarkGreen.G, Colors.DarkGreen.B);
                        if (isAccumulative)
                        {
                            CLineType.DefaultValue = OfmLineType.Dot.ToString();
                            Color = new OfmColor(Colors.DarkGreen.R, Colors.DarkGreen.G, Colors.DarkGreen.B);
                            CLineThickness.DefaultValue = 1;
                        }
                        break;
                    case AlgorithmType.Blasingame:
                        Color = new OfmColor(Colors.DarkMagenta.R, Colors.DarkMagenta.G, Colors.DarkMagenta.B);
                        if (isAccumulative)
                        {
                            CLineType.DefaultValue = OfmLineType.Dot.ToString();
                            Color = new OfmColor(Colors.DarkMagenta.R, Colors.DarkMagenta.G, Colors.DarkMagenta.B);
                            CLineThickness.DefaultValue = 1;
                        }
                        break;
                    case AlgorithmType.LEF:
                        Color = new OfmColor(Colors.Maroon.R, Colors.Maroon.G, Colors.Maroon.B);
                        if (isAccumulative)
                        {
                            CLineType.DefaultValue = OfmLineType.Dot.ToString();
                            Color = new OfmColor(Colors.Maroon.R, Colors.Maroon.G, Colors.Maroon.B);
                            CLineThickness.DefaultValue = 1;
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// Each property reads and writes the base store under its own name, taken from nameof.
        /// </summary>
        public AlgorithmType AlgorithmType
        {
            get { return GetPropertyValue<AlgorithmType>(nameof(AlgorithmType)); }
            set { SetPropertyValue(value, nameof(AlgorithmType)); }
        }


        /// <summary>
        /// Neither constructor sets this value, so it holds whatever the store returns until it is
        /// assigned.
        /// </summary>
        public RegessionType ParameterType
        {
            get { return GetPropertyValue<RegessionType>(nameof(ParameterType)); }
            set { SetPropertyValue(value, nameof(ParameterType)); }
        }


        public bool IsAccumulative
        {
            get { return GetPropertyValue<bool>(nameof(IsAccumulative)); }
            set { SetPropertyValue(value, nameof(IsAccumulative)); }
        }

        public SourceType SourceType
        {
            get { return GetPropertyValue<SourceType>(nameof(SourceType)); }
            set { SetPropertyValue(value, nameof(SourceType)); }
        }


        public string CaseName
        {
            get { return GetPropertyValue<string>(nameof(CaseName)); }
            set { SetPropertyValue(value, nameof(CaseName)); }
        }
        public string PhaseName
        {
            get { return GetPropertyValue<string>(nameof(PhaseName)); }
            set { SetPropertyValue(value, nameof(PhaseName)); }
        }

        /// <summary>
        /// Calls the base first so its properties are registered before these six.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);

            typeBuilder.AddProperty(this, x => x.AlgorithmType).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.SourceType).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.IsAccumulative).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.CaseName).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.PhaseName).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.ParameterType).SetShowInPropertiesPane().SetShowInRibbon();

        }
    }



}
