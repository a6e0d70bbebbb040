/*
 * Holds the settings of a bubble plot chart on top of OfmGraph. Each accessor reads and writes its
 * value through GetPropertyValue and SetPropertyValue under a string key, with no backing field.
 * The constructor assigns the defaults through those same setters, so every object-valued property
 * of this class starts with a new instance. CreateOfmType first lets the base class register its
 * properties, then registers this class's properties by the same key strings and hides each one
 * from the properties pane and the ribbon. For a property to be read, written and registered as
 * one entry, the key in its getter, its setter and its AddProperty call must be the same string.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Series;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// OfmBubblePlot
    /// </summary>
    public class OfmBubblePlot : Models.OfmGraph
    {
        /// <summary>
        /// OfmBubblePlot Constructor
        /// </summary>
        public OfmBubblePlot()
        {
            // Defaults go through the public setters, so they land in the same keyed store that
            // later reads use; ShowLabels and SpaceLabels are not assigned here, unlike
            // IsLegendVisible.
            IsLegendVisible = true;
            XAxis = new OfmXAxis();
            // The Y axis is the scatter axis type, while the X axis is the general OfmXAxis.
            YAxis = new OfmScatterYAxis();
            Legend = new OfmLegend();
            // Every overlay collection starts as an empty list rather than unset, so text boxes,
            // tables, calculated text, images and entity history can be added straight after
            // construction.
            TextBoxList = new OfmList<ChartTextBox>();
            ChartTableList = new OfmList<ChartTableBox>();
            CalculatedTextList = new OfmList<CalculatedVariableTextBox>();
            ImageList = new OfmList<ChartImageBox>();
            CrossHair = new CrossHair();
            EntityHistoryList = new OfmList<EntityIdentifier>();
            Label = new OfmTextBox();
            // The point style is stored as the enum member's name, so this stores "BlueCircle";
            // readers have to parse the string back into OfmPointType, and the setter accepts any
            // string.
            PointType = OfmPointType.BlueCircle.ToString();
        }

        /// <summary>
        /// CrossHair
        /// </summary>
        public CrossHair CrossHair
        {
            get
            {
                // The key "CrossHair" must match the one in the setter and in CreateOfmType;
                // changing it in one place only would make the getter, the setter and the
                // registration refer to different entries.
                return GetPropertyValue<CrossHair>("CrossHair");
            }
            set
            {
                SetPropertyValue<CrossHair>(value, "CrossHair");
            }
        }

        /// <summary>
        /// XAxis
        /// </summary>
        public OfmXAxis XAxis
        {
            get
            {
                // The generic argument must match the type the value was stored with under this
                // key, here OfmXAxis as set in the constructor.
                return GetPropertyValue<OfmXAxis>("XAxis");
            }
            set
            {
                SetPropertyValue<OfmXAxis>(value, "XAxis");
            }
        }
        /// <summary>
        /// YAxis
        /// </summary>
        public OfmScatterYAxis YAxis
        {
            get
            {
                return GetPropertyValue<OfmScatterYAxis>("YAxis");
            }
            set
            {
                SetPropertyValue<OfmScatterYAxis>(value, "YAxis");
            }
        }
        /// <summary>
        /// Legend
        /// </summary>
        public OfmLegend Legend
        {
            get
            {
                return GetPropertyValue<OfmLegend>("Legend");
            }
            set
            {
                SetPropertyValue<OfmLegend>(value, "Legend");
            }
        }
        /// <summary>
        /// TextBoxList
        /// </summary>
        public OfmList<ChartTextBox> TextBoxList
        {
            get
            {
                // The returned list is the stored instance itself, so adding items to it changes
                // the plot's contents without going through the setter.
                return GetPropertyValue<OfmList<ChartTextBox>>("TextBoxList");
            }
            set
            {
                SetPropertyValue<OfmList<ChartTextBox>>(value, "TextBoxList");
            }
        }
        /// <summary>
        /// Chart Table Box List
        /// </summary>
        public OfmList<ChartTableBox> ChartTableList
        {
            get
            {
                return GetPropertyValue<OfmList<ChartTableBox>>("ChartTableList");
            }
            set
            {
                SetPropertyValue<OfmList<ChartTableBox>>(value, "ChartTableList");
            }
        }
        /// <summary>
        /// CalculatedTextList
        /// </summary>
        public OfmList<CalculatedVariableTextBox> CalculatedTextList
        {
            get
            {
                return GetPropertyValue<OfmList<CalculatedVariableTextBox>>("CalculatedTextList");
            }
            set
            {
                SetPropertyValue<OfmList<CalculatedVariableTextBox>>(value, "CalculatedTextList");
            }
        }
        /// <summary>
        /// ImageList
        /// </summary>
        public OfmList<ChartImageBox> ImageList
        {
            get
            {
                return GetPropertyValue<OfmList<ChartImageBox>>("ImageList");
            }
            set
            {
                SetPropertyValue<OfmList<ChartImageBox>>(value, "ImageList");
            }
        }
        /// <summary>
        /// Entity History List
        /// </summary>
        public OfmList<EntityIdentifier> EntityHistoryList
        {
            get
            {
                return GetPropertyValue<OfmList<EntityIdentifier>>("EntityHistoryList");
            }
            set
            {
                SetPropertyValue<OfmList<EntityIdentifier>>(value, "EntityHistoryList");
            }
        }
        /// <summary>
        /// Is Legend Visible
        /// </summary>
        public bool IsLegendVisible
        {
            get
            {
                // A bool read uses the same keyed lookup as the object properties.
                return GetPropertyValue<bool>("IsLegendVisible");
            }
            set
            {
                SetPropertyValue<bool>(value, "IsLegendVisible");
            }
        }
        /// <summary>
        /// Shows title and its corresponding values on each series.
        /// </summary>
        public bool ShowLabels
        {
            get
            {
                // Like SpaceLabels, this flag gets no value in the constructor, so its starting
                // value comes from the keyed store rather than from this class.
                return GetPropertyValue<bool>("ShowLabels");
            }
            set
            {
                SetPropertyValue<bool>(value, "ShowLabels");
            }
        }
        /// <summary>
        /// Spaces the labels by skipping alternate items.
        /// </summary>
        public bool SpaceLabels
        {
            get
            {
                return GetPropertyValue<bool>("SpaceLabels");
            }
            set
            {
                SetPropertyValue<bool>(value, "SpaceLabels");
            }
        }
                /// <summary>
        /// Label
        /// </summary>
        public OfmTextBox Label
        {
            get
            {
                return GetPropertyValue<OfmTextBox>("Label");
            }
            set
            {
                SetPropertyValue<OfmTextBox>(value, "Label");
            }
        }

        /// <summary>
        /// Point Type
        /// </summary>
        public string PointType
        {
            get
            {
                // The value is the enum name text written in the constructor, for example
                // "BlueCircle", or whatever string a caller later assigns.
                return GetPropertyValue<string>("PointType");
            }
            set
            {
                SetPropertyValue<string>(value, "PointType");
            }
        }
        
        /// <summary>
        /// Ofm Type Builder
        /// </summary>
        /// <param name="typeBuilder"></param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // The base graph registers its own properties before this override adds those of the
            // bubble plot, so base properties come first in the builder.
            base.CreateOfmType(typeBuilder);
            // Each call names the property twice, once by a lambda that selects it and once by its
            // key string, then sets it hidden from both the properties pane and the ribbon.
            typeBuilder.AddProperty(this, x => x.XAxis, "XAxis").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CrossHair, "CrossHair").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.TextBoxList, "TextBoxList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ChartTableList, "ChartTableList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CalculatedTextList, "CalculatedTextList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ImageList, "ImageList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsLegendVisible, "IsLegendVisible").SetShowInPropertiesPane(false).SetShowInRibbon(false);          
            typeBuilder.AddProperty(this, x => x.EntityHistoryList, "EntityHistoryList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Legend, "Legend").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.YAxis, "YAxis").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowLabels, "ShowLabels").SetShowInPropertiesPane(false).SetShowInRibbon(false);            
            typeBuilder.AddProperty(this, x => x.Label, "Label").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // PointType is registered as a plain string, not as the enum.
            typeBuilder.AddProperty(this, x => x.PointType, "PointType").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
