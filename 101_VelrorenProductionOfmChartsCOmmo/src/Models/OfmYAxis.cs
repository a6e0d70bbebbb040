/*
 * Describes one chart y-axis: its curve containers, label and visibility switches, an identifier,
 * the x- and y-axis kind strings and an x-axis variable name. These are stored through the base
 * property store and registered for the properties pane on top of what OfmAxis registers. Both
 * constructors set the same starting state: an empty container list, a visible major stroke, a
 * shown label, a visible axis, a new GUID identifier and Date as the x-axis type.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class OfmYAxis : OfmAxis, IIdentifiable
    {
       
        public OfmYAxis()
        {

            CurveContainers = new OfmList<OfmCurveContainer>();
            // MajorStroke is not created here, so this line depends on the OfmAxis base
            // constructor, which runs first, having created it.
            MajorStroke.IsVisible = true;
            ShowLabel = true;
            IsVisible = true;
            Id = System.Guid.NewGuid().ToString();
            // The x-axis kind is stored as the enum name text, so a new axis starts with the
            // string form of ChartXAxisType.Date.
            XAxisType = ChartXAxisType.Date.ToString();
        }


        /// <summary>
        /// Repeats the parameterless setup rather than chaining to it, then stores chartType; the
        /// parameterless constructor leaves ChartType unset.
        /// </summary>
        public OfmYAxis(string chartType)
        {
            
            CurveContainers = new OfmList<OfmCurveContainer>();
            MajorStroke.IsVisible = true;
            ShowLabel = true;
            IsVisible = true;
            Id = System.Guid.NewGuid().ToString();
            ChartType = chartType;
            XAxisType = ChartXAxisType.Date.ToString();
        }


        public bool ShowLabel
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public bool IsVisible
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public string Id
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public OfmList<OfmCurveContainer> CurveContainers
        {
            get => GetPropertyValue<OfmList<OfmCurveContainer>>();
            set => SetPropertyValue(value);
        }

        public string XAxisType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }


        public string YAxisType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public bool IsCompare
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>The variable of a user-defined x-axis.</summary>
        public string XAxisVariableName
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // The base registration runs first, so the OfmAxis properties are registered before
            // the eight y-axis ones, each shown in the properties pane and hidden from the ribbon.
            base.CreateOfmType(typeBuilder);
            typeBuilder.AddProperty(this, x => x.CurveContainers).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowLabel).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsVisible).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Id).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.XAxisType).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.YAxisType).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsCompare).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.XAxisVariableName).SetShowInPropertiesPane().SetShowInRibbon(false);
        }

    }
}
