/*
 * Holds the settings for a map layer drawn from shape file data. The constructor fills in every
 * property with a starting value: a visible layer at 0.8 opacity, an empty list of shape fields,
 * and a title field named "None". It also sets a bold blue label font, a transparent fill, black
 * solid borders two units thick, and lime points. Each property stores its value under its own
 * name through the base GetPropertyValue/SetPropertyValue pair. CreateOfmType registers all nine
 * properties after the base ones and hides each from the properties pane and the ribbon.
 */
using OfmFont = Velroren.Production.Ofm.Common.Models.OfmFont;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// Tied to the shape-file layer through Layer; the remaining members describe which attribute
    /// fields exist and how shapes, borders, points and labels are styled.
    /// </summary>
    public class GeoShapeSeriesModel : GeoSeriesModel
    {
        public override GeoLayer Layer => GeoLayer.ShapeFile;

        public GeoShapeSeriesModel()
        {
            IsVisible = true;
            // Slightly translucent by default, unlike the deviation layer, which starts fully
            // opaque.
            Opacity = 0.8;
            // Starts as an empty list rather than null, so callers can enumerate or add fields
            // straight away.
            ShapeFields = new OfmList<GeoShapeField>();
            Font = new OfmFont { IsBold = true, IsItalic = false, Color = OfmColorExtensions.ToOfmColor(System.Windows.Media.Colors.Blue) };
            // The title field begins as an object whose FieldName is the literal "None", so
            // readers of TitleField get an object and must compare the name rather than test for
            // null.
            TitleField = new GeoShapeField { FieldName = "None" };
            IsDefaultStyle = true;
            // A transparent fill means only borders and points show until the shape colour is
            // changed.
            ShapeColor = new OfmCompoundColor{ DefaultColor = OfmColorExtensions.ToOfmColor(System.Windows.Media.Colors.Transparent), CustomColor = OfmColorExtensions.ToOfmColor(System.Windows.Media.Colors.Transparent)};
            BorderColor = new OfmCompoundColor{ DefaultColor = OfmColorExtensions.ToOfmColor(System.Windows.Media.Colors.Black), CustomColor = OfmColorExtensions.ToOfmColor(System.Windows.Media.Colors.Black)};
            PointColor = new OfmCompoundColor{ DefaultColor = OfmColorExtensions.ToOfmColor(System.Windows.Media.Colors.Lime), CustomColor = OfmColorExtensions.ToOfmColor(System.Windows.Media.Colors.Lime)};
            // Default and custom halves of every compound value start equal, so the layer looks
            // the same whichever half is in force until one is edited.
            BorderThickness = new OfmCompoundValue<int> { DefaultValue = 2, CustomValue = 2 };
            // The border type is kept as the enum member's name, so saved values depend on
            // OfmLineType member names staying unchanged.
            BorderType = new OfmCompoundValue<string> { DefaultValue = OfmLineType.Solid.ToString(), CustomValue = OfmLineType.Solid.ToString() };
        }

        /// <summary>
        /// The getter and setter share the same string key; renaming one and not the other splits
        /// reads from writes.
        /// </summary>
        public OfmList<GeoShapeField> ShapeFields
        {
            get { return GetPropertyValue<OfmList<GeoShapeField>>("ShapeFields"); }
            set { SetPropertyValue<OfmList<GeoShapeField>>(value, "ShapeFields"); }
        }

        public GeoShapeField TitleField
        {
            get { return GetPropertyValue<GeoShapeField>("TitleField"); }
            set { SetPropertyValue<GeoShapeField>(value, "TitleField"); }
        }

        public bool IsDefaultStyle
        {
            get { return GetPropertyValue<bool>("IsDefaultStyle"); }
            set { SetPropertyValue<bool>(value, "IsDefaultStyle"); }
        }

        public OfmCompoundValue<string> BorderType
        {
            get { return GetPropertyValue<OfmCompoundValue<string>>("BorderType"); }
            set { SetPropertyValue<OfmCompoundValue<string>>(value, "BorderType"); }
        }

        public OfmCompoundValue<int> BorderThickness
        {
            get { return GetPropertyValue<OfmCompoundValue<int>>("BorderThickness"); }
            set { SetPropertyValue<OfmCompoundValue<int>>(value, "BorderThickness"); }
        }

        public OfmCompoundColor PointColor
        {
            get { return GetPropertyValue<OfmCompoundColor>("PointColor"); }
            set { SetPropertyValue<OfmCompoundColor>(value, "PointColor"); }
        }

        public OfmCompoundColor ShapeColor
        {
            get { return GetPropertyValue<OfmCompoundColor>("ShapeColor"); }
            set { SetPropertyValue<OfmCompoundColor>(value, "ShapeColor"); }
        }

        public OfmCompoundColor BorderColor
        {
            get { return GetPropertyValue<OfmCompoundColor>("BorderColor"); }
            set { SetPropertyValue<OfmCompoundColor>(value, "BorderColor"); }
        }

        public OfmFont Font
        {
            get { return GetPropertyValue<OfmFont>("Font"); }
            set { SetPropertyValue<OfmFont>(value, "Font"); }
        }

        /// <summary>
        /// Calls the base first so inherited properties are registered before the shape-specific
        /// ones.
        /// </summary>
        protected override void CreateOfmType(Api.PlugIn.OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);

            // All nine properties are declared with both the properties pane and the ribbon turned
            // off, so neither surface offers them for editing.
            typeBuilder.AddProperty(this, x => x.ShapeFields).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.TitleField).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PointColor).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShapeColor).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.BorderColor).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Font).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.BorderThickness).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.BorderType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultStyle).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
