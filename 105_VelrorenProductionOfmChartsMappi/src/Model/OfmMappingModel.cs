/*
 * Holds the state of a map chart: its layers, legend and crosshair, lists of text,
 * calculated-text, table and image boxes, and view settings such as the imagery index, the project
 * rectangle and display units. Every property reads and writes through the base class's
 * GetPropertyValue and SetPropertyValue rather than through fields of its own. The constructor
 * assigns the defaults, and CreateOfmType registers all of these properties with the type builder
 * while hiding them from the properties pane and the ribbon.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class OfmMappingModel : OfmGraph
    {
        /// <summary>
        /// Used by the constructor as the starting GeoImagerySelectedIndex; it is public so other
        /// code can compare with it or reset to it.
        /// </summary>
        public const int DefaultGeoMap = 1;

        /// <summary>
        /// ProjectRectX/Y/Width/Height, UseGeoMap, HasLoadedGeoMap, IsScaleGridVisible and
        /// HasBeenLoaded are not assigned here, so they start with whatever the base returns for an
        /// unset value.
        /// </summary>
        public OfmMappingModel()
        {
            IsLegendVisible = true;
            // Layers holds one GeoNoSeriesModel after construction, so a new chart does not start
            // with an empty layer list.
            Layers = new OfmList<GeoSeriesModel>
            {
                new GeoNoSeriesModel()
            };

            Legend = new OfmLegend();

            CrossHair = new CrossHairModel();

            TextBoxList = new OfmList<ChartTextBox>();
            CalculatedTextList = new OfmList<CalculatedVariableTextBox>();
            ChartTableList = new OfmList<ChartTableBox>();
            ImageList = new OfmList<ChartImageBox>();
            SortBy = "A-Z";
            SelectedSeriesId = "";
            // Stored as the enum member's name (GeoLabelDisplay.Decimal gives "Decimal"), so
            // readers must parse the string back into the enum.
            LabelDisplay = GeoLabelDisplay.Decimal.ToString();
            // Units are kept as free strings; nothing in this class checks that a later value is
            // one the map understands.
            DisplayLengthUnit = "mi";
            DisplayAreaUnit = "mi2";
            GeoImagerySelectedIndex = DefaultGeoMap;
            OnlyOpenOneLayer = true;
        }

        public int GeoImagerySelectedIndex
        {
            get { return GetPropertyValue<int>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// ProjectRectX, ProjectRectY, ProjectRectWidth and ProjectRectHeight together describe one
        /// rectangle; no setter here checks that width or height is non-negative.
        /// </summary>
        public double ProjectRectX
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        public double ProjectRectY
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        public double ProjectRectWidth
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        public double ProjectRectHeight
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }


        public string SortBy
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string SelectedSeriesId
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }


        /// <summary>
        /// Assigning Layers replaces the whole list, including the default GeoNoSeriesModel, so a
        /// replacement list carries no default layer unless the caller adds one.
        /// </summary>
        public OfmList<GeoSeriesModel> Layers
        {
            get { return GetPropertyValue<OfmList<GeoSeriesModel>>(); }
            set { SetPropertyValue(value); }
        }

        public OfmLegend Legend
        {
            get { return GetPropertyValue<OfmLegend>(); }
            set { SetPropertyValue(value); }
        }

        public CrossHairModel CrossHair
        {
            get { return GetPropertyValue<CrossHairModel>(); }
            set { SetPropertyValue(value); }
        }

        public OfmList<ChartTextBox> TextBoxList
        {
            get { return GetPropertyValue<OfmList<ChartTextBox>>(); }
            set { SetPropertyValue(value); }
        }

        public OfmList<ChartTableBox> ChartTableList
        {
            get { return GetPropertyValue<OfmList<ChartTableBox>>(); }
            set { SetPropertyValue(value); }
        }

        public OfmList<CalculatedVariableTextBox> CalculatedTextList
        {
            get { return GetPropertyValue<OfmList<CalculatedVariableTextBox>>(); }
            set { SetPropertyValue(value); }
        }

        public OfmList<ChartImageBox> ImageList
        {
            get { return GetPropertyValue<OfmList<ChartImageBox>>(); }
            set { SetPropertyValue(value); }
        }

        public bool IsLegendVisible
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// UseGeoMap, HasLoadedGeoMap and HasBeenLoaded are plain flags that no code in this class
        /// sets after construction.
        /// </summary>
        public bool UseGeoMap
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }


        /// <summary>
        /// Defaults to true in the constructor; this class only stores the flag and never enforces
        /// it.
        /// </summary>
        public bool OnlyOpenOneLayer
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }


        public bool HasLoadedGeoMap
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public bool IsScaleGridVisible
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public string LabelDisplay
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string DisplayLengthUnit
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string DisplayAreaUnit
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public bool HasBeenLoaded
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }


        /// <summary>
        /// The base registration runs first, so the inherited properties stay registered alongside
        /// the ones added below.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);

            // Each AddProperty names its property through an expression lambda, and the chained
            // calls hide it from the properties pane and the ribbon; a property added to this
            // class needs its own line here, or it is not part of the registered type.
            typeBuilder.AddProperty(this, x => x.TextBoxList).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ChartTableList).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.CalculatedTextList).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ImageList).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsLegendVisible).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SortBy).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SelectedSeriesId).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Legend).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // Layers, Legend and CrossHair are registered as whole objects, the same way the four
            // box lists above are.
            typeBuilder.AddProperty(this, x => x.Layers).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.GeoImagerySelectedIndex).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ProjectRectX).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ProjectRectY).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ProjectRectWidth).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ProjectRectHeight).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.UseGeoMap).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.HasLoadedGeoMap).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CrossHair).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LabelDisplay).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DisplayLengthUnit).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DisplayAreaUnit).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsScaleGridVisible).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.HasBeenLoaded).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // With this line, all 23 properties declared in this class are registered, each one
            // hidden from the pane and the ribbon.
            typeBuilder.AddProperty(this, x => x.OnlyOpenOneLayer).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
