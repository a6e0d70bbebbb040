/*
 * Models a font as nineteen properties, seventeen ints and two strings, whose values are not kept
 * in fields but read and written through the base class's GetPropertyValue and SetPropertyValue
 * under a string key. CreateOfmType registers each of them with the type builder and gives each
 * the same presentation: shown in the properties pane on a tab and panel both named "Font", with a
 * tooltip equal to its name. Adding a font property means writing both a new accessor pair and a
 * matching registration line.
 */
namespace Velroren.Production.Ofm.Api.PlugIn
{
    public class OfmFont : AnalysisProperty<OfmFont>
    {

        /// <summary>
        /// Each accessor passes its key as a literal, and the getter and setter must name the same
        /// key or a value that was set will not be read back; every key here equals its property's
        /// own name.
        /// </summary>
        public int Height { get { return GetPropertyValue<int>("Height"); } set {SetPropertyValue(value, "Height");}}
        public int Width { get { return GetPropertyValue<int>("Width"); } set {SetPropertyValue(value, "Width");}}
        public int Escapement { get { return GetPropertyValue<int>("Escapement"); } set {SetPropertyValue(value, "Escapement");}}
        public int Orientation { get { return GetPropertyValue<int>("Orientation"); } set {SetPropertyValue(value, "Orientation");}}
        public int Weight { get { return GetPropertyValue<int>("Weight"); } set {SetPropertyValue(value, "Weight");}}
        /// <summary>
        /// Italic, Underline and StrikeOut are ints rather than bools, so they hold numbers, not
        /// true or false.
        /// </summary>
        public int Italic { get { return GetPropertyValue<int>("Italic"); } set {SetPropertyValue(value, "Italic");}}
        public int Underline { get { return GetPropertyValue<int>("Underline"); } set {SetPropertyValue(value, "Underline");}}
        public int StrikeOut { get { return GetPropertyValue<int>("StrikeOut"); } set {SetPropertyValue(value, "StrikeOut");}}
        public int CharSet { get { return GetPropertyValue<int>("CharSet"); } set {SetPropertyValue(value, "CharSet");}}
        public int OutPrecision { get { return GetPropertyValue<int>("OutPrecision"); } set {SetPropertyValue(value, "OutPrecision");}}
        public int ClipPrecision { get { return GetPropertyValue<int>("ClipPrecision"); } set {SetPropertyValue(value, "ClipPrecision");}}
        public int Quality { get { return GetPropertyValue<int>("Quality"); } set {SetPropertyValue(value, "Quality");}}
        /// <summary>
        /// FaceName and Color are the only string-typed values; changing either one's type means
        /// changing the type argument of its GetPropertyValue call as well.
        /// </summary>
        public string FaceName { get { return GetPropertyValue<string>("FaceName"); } set {SetPropertyValue(value, "FaceName");}}
        public int PitchAndFamily { get { return GetPropertyValue<int>("PitchAndFamily"); } set {SetPropertyValue(value, "PitchAndFamily");}}
        public string Color { get { return GetPropertyValue<string>("Color"); } set {SetPropertyValue(value, "Color");}}
        public int Alignment { get { return GetPropertyValue<int>("Alignment"); } set {SetPropertyValue(value, "Alignment");}}
        public int Background { get { return GetPropertyValue<int>("Background"); } set {SetPropertyValue(value, "Background");}}
        public int Angle { get { return GetPropertyValue<int>("Angle"); } set {SetPropertyValue(value, "Angle");}}
        public int Size { get { return GetPropertyValue<int>("Size"); } set {SetPropertyValue(value, "Size");}}


        public OfmFont()       {}

        /// <summary>
        /// Registers the nineteen properties in the order they are declared; each lambda picks the
        /// accessor, the string after it repeats the property's name, and the chained setters
        /// adjust that registration before the next line runs.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // Every registration repeats the same pane, tab and panel settings, and only the
            // selector, name and tooltip change from line to line; the tooltip text is the same as
            // the name.
            typeBuilder.AddProperty(this, x => x.Height, "Height").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("Height");
            typeBuilder.AddProperty(this, x => x.Width, "Width").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("Width");
            typeBuilder.AddProperty(this, x => x.Escapement, "Escapement").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("Escapement");
            typeBuilder.AddProperty(this, x => x.Orientation, "Orientation").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("Orientation");
            typeBuilder.AddProperty(this, x => x.Weight, "Weight").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("Weight");
            typeBuilder.AddProperty(this, x => x.Italic, "Italic").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("Italic");
            typeBuilder.AddProperty(this, x => x.Underline, "Underline").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("Underline");
            typeBuilder.AddProperty(this, x => x.StrikeOut, "StrikeOut").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("StrikeOut");
            typeBuilder.AddProperty(this, x => x.CharSet, "CharSet").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("CharSet");
            typeBuilder.AddProperty(this, x => x.OutPrecision, "OutPrecision").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("OutPrecision");
            typeBuilder.AddProperty(this, x => x.ClipPrecision, "ClipPrecision").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("ClipPrecision");
            typeBuilder.AddProperty(this, x => x.Quality, "Quality").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("Quality");
            typeBuilder.AddProperty(this, x => x.FaceName, "FaceName").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("FaceName");
            typeBuilder.AddProperty(this, x => x.PitchAndFamily, "PitchAndFamily").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("PitchAndFamily");
            typeBuilder.AddProperty(this, x => x.Color, "Color").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("Color");
            typeBuilder.AddProperty(this, x => x.Alignment, "Alignment").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("Alignment");
            typeBuilder.AddProperty(this, x => x.Background, "Background").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("Background");
            typeBuilder.AddProperty(this, x => x.Angle, "Angle").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("Angle");
            // A property declared above is not registered here unless a line like these is added
            // for it.
            typeBuilder.AddProperty(this, x => x.Size, "Size").SetShowInPropertiesPane(true).SetTab("Font").SetPanel("Font").SetTooltip("Size");
        }
    }
}
