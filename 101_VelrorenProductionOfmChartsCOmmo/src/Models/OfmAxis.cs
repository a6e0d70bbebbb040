/*
 * Holds chart axis settings as property-bag models. Each property reads and writes the
 * AnalysisProperty base store through GetPropertyValue/SetPropertyValue, keyed by its own name.
 * The OfmAxis constructor seeds defaults for most properties, creating nested text boxes, ticks, a
 * scale, a curve model and two OfmAxisGrid strokes. CreateOfmType then registers all sixteen
 * properties with the type builder and hides each one from the properties pane and ribbon.
 * OfmAxisGrid extends Line with a line type and a light grey, one-unit default stroke.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// Values live in the base store under the string produced by nameof, so renaming a property
    /// also changes the key it reads and writes.
    /// </summary>
    public class OfmAxis : AnalysisProperty<OfmAxis>
    {
        /// <summary>
        /// These two names are the string forms for the scale types; this class only declares them
        /// and reads neither.
        /// </summary>
        public const string LinearScaleType = "Linear";
        public const string LogarithmicScaleType = "Logarithmic";

        /// <summary>
        /// Title, Label and FormatString hold OfmTextBox objects rather than plain strings, and the
        /// constructor gives each one a fresh instance.
        /// </summary>
        public OfmTextBox Title
        {
            get => GetPropertyValue<OfmTextBox>(nameof(Title));
            set => SetPropertyValue(value, nameof(Title));
        }

        public OfmTextBox Label
        {
            get => GetPropertyValue<OfmTextBox>(nameof(Label));
            set => SetPropertyValue(value, nameof(Label));
        }

        public OfmTextBox FormatString
        {
            get => GetPropertyValue<OfmTextBox>(nameof(FormatString));
            set => SetPropertyValue(value, nameof(FormatString));
        }

        public string FormatType
        {
            get => GetPropertyValue<string>(nameof(FormatType));
            set => SetPropertyValue(value, nameof(FormatType));
        }

        public string FormatDigits
        {
            get => GetPropertyValue<string>(nameof(FormatDigits));
            set => SetPropertyValue(value, nameof(FormatDigits));
        }

        public bool IsFormatHidden
        {
            get => GetPropertyValue<bool>(nameof(IsFormatHidden));
            set => SetPropertyValue(value, nameof(IsFormatHidden));
        }

        public bool IsDefaultColor
        {
            get => GetPropertyValue<bool>(nameof(IsDefaultColor));
            set => SetPropertyValue(value, nameof(IsDefaultColor));
        }

        public OfmTics Tics
        {
            get => GetPropertyValue<OfmTics>(nameof(Tics));
            set => SetPropertyValue(value, nameof(Tics));
        }

        public OfmAxisGrid MinorStroke
        {
            get => GetPropertyValue<OfmAxisGrid>(nameof(MinorStroke));
            set => SetPropertyValue(value, nameof(MinorStroke));
        }

        public OfmAxisGrid MajorStroke
        {
            get => GetPropertyValue<OfmAxisGrid>(nameof(MajorStroke));
            set => SetPropertyValue(value, nameof(MajorStroke));
        }

        public OfmAxisScale Scale
        {
            get => GetPropertyValue<OfmAxisScale>(nameof(Scale));
            set => SetPropertyValue(value, nameof(Scale));
        }
        
        /// <summary>
        /// ChartType is a free string, "Line" by default, and IsLineChart is a separate stored flag
        /// that is not derived from it.
        /// </summary>
        public string ChartType
        {
            get => GetPropertyValue<string>(nameof(ChartType));
            set => SetPropertyValue(value, nameof(ChartType));
        }

        public bool IsLineChart
        {
            get => GetPropertyValue<bool>(nameof(IsLineChart));
            set => SetPropertyValue(value, nameof(IsLineChart));
        }

        public OfmCurveBase CurveModel
        {
            get => GetPropertyValue<OfmCurveBase>(nameof(CurveModel));
            set => SetPropertyValue(value, nameof(CurveModel));
        }

        public bool ShowAllTitles
        {
            get => GetPropertyValue<bool>(nameof(ShowAllTitles));
            set => SetPropertyValue(value, nameof(ShowAllTitles));
        }

        /// <summary>
        /// The constructor defaults this to an empty string, so readers see "" rather than null
        /// until it is set.
        /// </summary>
        public string AlternativeTitle
        {
            get => GetPropertyValue<string>(nameof(AlternativeTitle));
            set => SetPropertyValue(value, nameof(AlternativeTitle));
        }
        
        
        /// <summary>
        /// Every default goes through a property setter, so it lands in the same base store as
        /// later edits. IsLineChart is not assigned here and keeps whatever the base returns for an
        /// unset bool.
        /// </summary>
        public OfmAxis()
        {
            Title = new OfmTextBox();
            
            Label = new OfmTextBox();
            FormatString = new OfmTextBox();
            IsDefaultColor = true;
            Tics = new OfmTics();
            MinorStroke = new OfmAxisGrid();
            // Only the major stroke is made visible. Both strokes also pick up the OfmAxisGrid
            // defaults of grey 204,204,204 at thickness 1.
            MajorStroke = new OfmAxisGrid
            {
                IsVisible = true
            };
            
            Scale = new OfmAxisScale();
            CurveModel = new OfmCurveBase();
            // Like FormatDigits below, the enum is stored by member name, so FormatType holds
            // "Default".
            FormatType = StringFormatType.Default.ToString();
            // Enum values are stored as their member names, so this stores "D3", not "3", and any
            // code reading FormatDigits back must expect that form.
            FormatDigits = StringFormatDecimal.D3.ToString();
            IsFormatHidden = false;
            ShowAllTitles = true;
            AlternativeTitle = string.Empty;
            ChartType = "Line";
        }

        /// <summary>
        /// Each registration chains SetShowInPropertiesPane(false) and SetShowInRibbon(false), so
        /// these values are part of the type description but not user-editable there. A new
        /// property needs its own AddProperty line here to be registered.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.Scale, nameof(Scale)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Title, nameof(Title)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Label, nameof(Label)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultColor, nameof(IsDefaultColor)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.MinorStroke, nameof(MinorStroke)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.MajorStroke, nameof(MajorStroke)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Tics, nameof(Tics)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ChartType, nameof(ChartType)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CurveModel, nameof(CurveModel)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsLineChart, nameof(IsLineChart)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FormatString, nameof(FormatString)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FormatType, nameof(FormatType)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FormatDigits, nameof(FormatDigits)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsFormatHidden, nameof(IsFormatHidden)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowAllTitles, nameof(ShowAllTitles)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.AlternativeTitle, nameof(AlternativeTitle)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }

    /// <summary>
    /// A grid stroke for an axis. It inherits Color and Thickness from Line and adds a stored
    /// LineType.
    /// </summary>
    public class OfmAxisGrid : Line
    {
        public OfmLineType LineType
        {
            get => GetPropertyValue<OfmLineType>(nameof(LineType));
            set => SetPropertyValue(value, nameof(LineType));
        }

        public OfmAxisGrid()
        {
            // Equal red, green and blue components of 204 give a light grey.
            Color = new OfmColor(204, 204, 204);
            Thickness = 1;
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // The base registration runs first, so the Line properties are described before
            // LineType is added.
            base.CreateOfmType(typeBuilder);
            typeBuilder.AddProperty(this, x => x.LineType, nameof(LineType)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
