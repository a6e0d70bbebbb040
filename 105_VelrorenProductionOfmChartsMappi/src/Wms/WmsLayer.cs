/*
 * Turns one layer element of a WMS capabilities XML document into an observable property object.
 * The element constructor reads the layer's name, title, abstract, coordinate systems, keywords,
 * bounding boxes, styles, link URLs and layer attributes into base-class-backed properties.
 * CreateOfmType registers most of those properties with the type builder but hides each one from
 * the properties pane and the ribbon. A search box model is wired up last: its Text changes flow
 * into FilterString, which raises notices for both FilterString and Layers so views bound to
 * either can refilter.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Wms
{
    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Ofm.Common.Controls.ViewModels;
    using Velroren.Production.Ofm.Common.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Most public properties keep their values in the base class store, keyed by the string passed
    /// to GetPropertyValue and SetPropertyValue, so that string must stay equal to the property
    /// name for notifications and registration to line up.
    /// </summary>
    public class WmsLayer : AnalysisProperty<WmsLayer>
    {

        /// <summary>
        /// Plain fields rather than base-store entries, so these two values are not part of the
        /// registered OFM type.
        /// </summary>
        private bool _isFilterVisible;
        private string _filterString;
        /// <summary>
        /// The source element. It is set only by the XElement constructor and stays null for layers
        /// built with the parameterless constructor.
        /// </summary>
        public XElement LayerElement { get; }
        /// <summary>
        /// Settable link to an enclosing layer. This class never assigns it.
        /// </summary>
        public WmsLayer Parent { get; set; }
        public bool IsFilterVisible
        {
            get { return _isFilterVisible; }
            set
            {
                _isFilterVisible = value;
                OnPropertyChanged("IsFilterVisible");
            }
        }

        /// <summary>
        /// Created only at the end of the XElement constructor, so it is null after the
        /// parameterless constructor or after an early return.
        /// </summary>
        public SearchTextBoxViewModel SearchTextBoxViewModel { get; }
        /// <summary>
        /// Besides its own notice, the setter raises one for "Layers", so bindings to that name
        /// re-evaluate whenever the filter text changes, for example each time the search box text
        /// is edited.
        /// </summary>
        public string FilterString
        {
            get { return _filterString; }
            set
            {
                _filterString = value;
                OnPropertyChanged("FilterString");
                OnPropertyChanged("Layers");
            }
        }
        public bool IsSelected { get { return GetPropertyValue<bool>("IsSelected"); } set { SetPropertyValue(value, "IsSelected"); } }
        public bool CanProcessLayer { get { return GetPropertyValue<bool>("CanProcessLayer"); } set { SetPropertyValue(value, "CanProcessLayer"); } }
        public string Name { get { return GetPropertyValue<string>("Name"); } set { SetPropertyValue(value, "Name"); } }
        public string Title { get { return GetPropertyValue<string>("Title"); } set { SetPropertyValue(value, "Title"); } }
        public string Abstract { get { return GetPropertyValue<string>("Abstract"); } set { SetPropertyValue(value, "Abstract"); } }
        public OfmList<OfmString> CoordinateSystems { get { return GetPropertyValue<OfmList<OfmString>>("CoordinateSystems"); } set { SetPropertyValue(value, "CoordinateSystems"); } }
        public OfmList<OfmString> Keywords { get { return GetPropertyValue<OfmList<OfmString>>("Keywords"); } set { SetPropertyValue(value, "Keywords"); } }

        public OfmList<WmsStyle> Styles { get { return GetPropertyValue<OfmList<WmsStyle>>("Styles"); } set { SetPropertyValue(value, "Styles"); } }
        public OfmList<WmsBoundingBox> BoundingBoxes { get { return GetPropertyValue<OfmList<WmsBoundingBox>>("BoundingBoxes"); } set { SetPropertyValue(value, "BoundingBoxes"); } }
        public GeographicBoundingBox GeographicBoundingBox { get { return GetPropertyValue<GeographicBoundingBox>("GeographicBoundingBox"); } set { SetPropertyValue(value, "GeographicBoundingBox"); } }
        public string MetaDataFormat { get { return GetPropertyValue<string>("MetaDataFormat"); } set { SetPropertyValue(value, "MetaDataFormat"); } }
        public string MetaDataUrl { get { return GetPropertyValue<string>("MetaDataUrl"); } set { SetPropertyValue(value, "MetaDataUrl"); } }
        public string AttributionFormat { get { return GetPropertyValue<string>("AttributionFormat"); } set { SetPropertyValue(value, "AttributionFormat"); } }
        public string AttributionUrl { get { return GetPropertyValue<string>("AttributionUrl"); } set { SetPropertyValue(value, "AttributionUrl"); } }
        public string LegendUrl { get { return GetPropertyValue<string>("LegendUrl"); } set { SetPropertyValue(value, "LegendUrl"); } }
        public string LegendFormat { get { return GetPropertyValue<string>("LegendFormat"); } set { SetPropertyValue(value, "LegendFormat"); } }
        public string AuthorityIdentifier { get { return GetPropertyValue<string>("AuthorityIdentifier"); } set { SetPropertyValue(value, "AuthorityIdentifier"); } }
        public string AuthorityUrl { get { return GetPropertyValue<string>("AuthorityUrl"); } set { SetPropertyValue(value, "AuthorityUrl"); } }
        public string FeatureListUrl { get { return GetPropertyValue<string>("FeatureListUrl"); } set { SetPropertyValue(value, "FeatureListUrl"); } }
        public string DataFormat { get { return GetPropertyValue<string>("DataFormat"); } set { SetPropertyValue(value, "DataFormat"); } }
        public string DataUrl { get { return GetPropertyValue<string>("DataUrl"); } set { SetPropertyValue(value, "DataUrl"); } }

        public bool Queryable { get { return GetPropertyValue<bool>("Queryable"); } set { SetPropertyValue(value, "Queryable"); } }
        public int Cascaded { get { return GetPropertyValue<int>("Cascaded"); } set { SetPropertyValue(value, "Cascaded"); } }
        public bool Opaque { get { return GetPropertyValue<bool>("Opaque"); } set { SetPropertyValue(value, "Opaque"); } }
        public bool NoSubsets { get { return GetPropertyValue<bool>("NoSubsets"); } set { SetPropertyValue(value, "NoSubsets"); } }
        public int FixedWidth { get { return GetPropertyValue<int>("FixedWidth"); } set { SetPropertyValue(value, "FixedWidth"); } }
        public int FixedHeight { get { return GetPropertyValue<int>("FixedHeight"); } set { SetPropertyValue(value, "FixedHeight"); } }
        public bool IsLeaf { get { return GetPropertyValue<bool>("IsLeaf"); } set { SetPropertyValue(value, "IsLeaf"); } }

        /// <summary>
        /// Registers the base-store properties in one call each. The chained setters hide every
        /// registered property from the properties pane and the ribbon. IsFilterVisible,
        /// FilterString, LayerElement, Parent and SearchTextBoxViewModel are not registered.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.CanProcessLayer).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Name).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Title).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Abstract).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CoordinateSystems).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Keywords).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Styles).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.BoundingBoxes).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.GeographicBoundingBox).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.MetaDataFormat).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.MetaDataUrl).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.AttributionFormat).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.AttributionUrl).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LegendFormat).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LegendUrl).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.AuthorityIdentifier).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.AuthorityUrl).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FeatureListUrl).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DataFormat).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DataUrl).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Queryable).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Cascaded).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Opaque).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.NoSubsets).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FixedWidth).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FixedHeight).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsLeaf).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsSelected).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        /// <summary>
        /// Starts the four list properties as empty lists rather than null, so code that enumerates
        /// them needs no null check. CanProcessLayer is left false because no element is attached.
        /// </summary>
        public WmsLayer()
        {
            this.CanProcessLayer = false;
            this.CoordinateSystems = new OfmList<OfmString>();
            this.Keywords = new OfmList<OfmString>();
            this.Styles = new OfmList<WmsStyle>();
            this.BoundingBoxes = new OfmList<WmsBoundingBox>();
        }
        /// <summary>
        /// Builds a layer from one capabilities Layer element. If CanProcessLayer ends up false, it
        /// returns before any parsing and before the search model is created.
        /// </summary>
        public WmsLayer(XElement element)
        {
            try
            {
                // If an Exception occurs, CanProcessLayer will be False, otherwise CanProcessLayer will be true
                this.LayerElement = element;
                this.CanProcessLayer = true;
            }
            catch (Exception)
            {
                // If an Exception occurs, CanProcessLayer will be False, otherwise CanProcessLayer will be true
                this.CanProcessLayer = false;
            }
            // Guard that ends construction with only LayerElement and CanProcessLayer set.
            if (CanProcessLayer == false)
            {
                return;
            }
            // A newly parsed layer is marked as a leaf. Nothing in this class later changes that.
            this.IsLeaf = true;
            this.Name = LayerElement.ParseDescendent("Name");
            this.Title = LayerElement.ParseDescendent("Title");
            this.Abstract = LayerElement.ParseDescendent("Abstract");
            // Paths are resolved relative to LayerElement by extension helpers. Each list result
            // is converted to an OfmList of OfmString for the base-store property.
            this.CoordinateSystems = LayerElement.ParseDescendents("CRS").ToOfmStringList();
            this.Keywords = LayerElement.ParseElements("KeywordList/Keyword").ToOfmStringList();
            // Only the first EX_GeographicBoundingBox match is used. When there is none,
            // FirstOrDefault passes null to the GeographicBoundingBox constructor.
            this.GeographicBoundingBox = new GeographicBoundingBox(LayerElement.ParseXElements("EX_GeographicBoundingBox").FirstOrDefault());
            this.BoundingBoxes = ParseBoundingBoxs();
            this.Styles = ParseStyles();
            this.MetaDataFormat = this.LayerElement.ParseDescendent("MetadataURL/Format");
            this.MetaDataUrl = this.LayerElement.ParseOnLineResource("MetadataURL/OnlineResource");
            this.AttributionFormat = this.LayerElement.ParseDescendent("Attribution/Format");
            this.AttributionUrl = this.LayerElement.ParseOnLineResource("Attribution/OnlineResource");
            // The legend format and URL come from a Style/LegendURL path. They are separate from
            // the per-style objects built by ParseStyles.
            this.LegendFormat = this.LayerElement.ParseDescendent("Style/LegendURL/Format");
            this.LegendUrl = this.LayerElement.ParseOnLineResource("Style/LegendURL/OnlineResource");
            this.AuthorityIdentifier = this.LayerElement.ParseDescendent("Identifier ");
            this.AuthorityUrl = this.LayerElement.ParseOnLineResource("AuthorityURL/OnlineResource");
            this.FeatureListUrl = this.LayerElement.ParseOnLineResource("FeatureListURL/OnlineResource");
            this.DataFormat = this.LayerElement.ParseDescendent("DataURL/Format");
            this.DataUrl = this.LayerElement.ParseOnLineResource("DataURL/OnlineResource");
            // Layer flags come from the element's own attributes, not from child elements. Any
            // attribute not named below is ignored.
            foreach (XAttribute xyAttrib in element.Attributes())
            {
                // Matching uses the local name lowercased, so a namespace prefix is ignored and
                // case does not matter. For example, both queryable="1" and Queryable="1" reach
                // the first case.
                switch (xyAttrib.Name.LocalName.ToLower())
                {
                    case "queryable":
                        // The text is converted by the ToBoolean helper. A missing attribute
                        // leaves the property at its base-store value.
                        this.Queryable = xyAttrib.ToBoolean();
                        break;
                    case "cascaded":
                        // Cascaded, FixedWidth and FixedHeight are integer-valued and are
                        // converted by the ToInt helper.
                        this.Cascaded = xyAttrib.ToInt();
                        break;
                    case "opaque":
                        this.Opaque = xyAttrib.ToBoolean();
                        break;
                    case "nosubsets":
                        this.NoSubsets = xyAttrib.ToBoolean();
                        break;
                    case "fixedwidth":
                        this.FixedWidth = xyAttrib.ToInt();
                        break;
                    case "fixedheight":
                        this.FixedHeight = xyAttrib.ToInt();
                        break;
                }
            }
            // Created after parsing so the filter wiring exists only for layers that were parsed.
            SearchTextBoxViewModel = new SearchTextBoxViewModel();
            // The subscription lives as long as the view model keeps a reference to this layer.
            // Nothing here removes it.
            SearchTextBoxViewModel.PropertyChanged += SearchTextBoxViewModel_PropertyChanged;
        }
        /// <summary>
        /// Copies the search box text into FilterString only when the changed property is "Text".
        /// Notices for any other property are ignored.
        /// </summary>
        private void SearchTextBoxViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Equals is called on PropertyName, so a notice with a null property name would throw
            // here rather than be skipped.
            if (e.PropertyName.Equals("Text"))
            {
                FilterString = SearchTextBoxViewModel.Text;
            }
        }
        /// <summary>
        /// Wraps each BoundingBox element found under LayerElement in a WmsBoundingBox, in document
        /// order. If there are none, the result is an empty list rather than null.
        /// </summary>
        private OfmList<WmsBoundingBox> ParseBoundingBoxs()
        {
            // ToList materialises the matches before the loop. The loop variable is named style
            // but holds a bounding box element.
            List<XElement> wmsBoundingBoxes = this.LayerElement.ParseXElements("BoundingBox").ToList();
            OfmList<WmsBoundingBox> elements = new OfmList<WmsBoundingBox>();
            foreach (XElement style in wmsBoundingBoxes)
            {
                elements.Add(new WmsBoundingBox(style));
            }
            return elements;
        }
        /// <summary>
        /// Same pattern as ParseBoundingBoxs for Style elements. Each match becomes one WmsStyle in
        /// document order, and no matches give an empty list.
        /// </summary>
        private OfmList<WmsStyle> ParseStyles()
        {
            // The sequence is enumerated once by the loop, without first being copied into a list.
            var wmsStyles = this.LayerElement.ParseXElements("Style");
            OfmList<WmsStyle> elements = new OfmList<WmsStyle>();
            foreach (XElement style in wmsStyles)
            {
                elements.Add(new WmsStyle(style));
            }
            return elements;
        }
    }
}
