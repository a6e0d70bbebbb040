namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {

        public static string CasingEntranceHoleDiaAvg {
            get {
                return ResourceManager.GetString("CasingEntranceHoleDiaAvg", resourceCulture);
            }
        }
        
        public static string CasingEntranceHoleDiaAvgTooltip {
            get {
                return ResourceManager.GetString("CasingEntranceHoleDiaAvgTooltip", resourceCulture);
            }
        }
        
        public static string CasingHeadPressureLabel {
            get {
                return ResourceManager.GetString("CasingHeadPressureLabel", resourceCulture);
            }
        }
        
        public static string CasingHeadTemperature_Abbreviation {
            get {
                return ResourceManager.GetString("CasingHeadTemperature_Abbreviation", resourceCulture);
            }
        }
        
        public static string CasingInnerDiameter {
            get {
                return ResourceManager.GetString("CasingInnerDiameter", resourceCulture);
            }
        }
        
        public static string CasingLiner {
            get {
                return ResourceManager.GetString("CasingLiner", resourceCulture);
            }
        }
        
        public static string CasingOD {
            get {
                return ResourceManager.GetString("CasingOD", resourceCulture);
            }
        }
        
        public static string CasingsLiners {
            get {
                return ResourceManager.GetString("CasingsLiners", resourceCulture);
            }
        }
        
        public static string CasingString {
            get {
                return ResourceManager.GetString("CasingString", resourceCulture);
            }
        }
        
        public static string CasingWeight {
            get {
                return ResourceManager.GetString("CasingWeight", resourceCulture);
            }
        }
        
        public static string Catalog {
            get {
                return ResourceManager.GetString("Catalog", resourceCulture);
            }
        }
        
        public static string Catalog_flowrate {
            get {
                return ResourceManager.GetString("Catalog_flowrate", resourceCulture);
            }
        }
        
        public static string Catalog_power {
            get {
                return ResourceManager.GetString("Catalog_power", resourceCulture);
            }
        }
        
        public static string Catalog_torque {
            get {
                return ResourceManager.GetString("Catalog_torque", resourceCulture);
            }
        }
        
        public static string CatalogDataNotDefined {
            get {
                return ResourceManager.GetString("CatalogDataNotDefined", resourceCulture);
            }
        }
        
        public static string CatalogDeleteFailedMessage {
            get {
                return ResourceManager.GetString("CatalogDeleteFailedMessage", resourceCulture);
            }
        }
        
        public static string CatalogExportFileName {
            get {
                return ResourceManager.GetString("CatalogExportFileName", resourceCulture);
            }
        }
        
        public static string CatalogFileFilterSave {
            get {
                return ResourceManager.GetString("CatalogFileFilterSave", resourceCulture);
            }
        }
        
        public static string CatalogFileFilterSqLite {
            get {
                return ResourceManager.GetString("CatalogFileFilterSqLite", resourceCulture);
            }
        }
        
        public static string Catalogs {
            get {
                return ResourceManager.GetString("Catalogs", resourceCulture);
            }
        }
        
        public static string Catalogs_Tooltip {
            get {
                return ResourceManager.GetString("Catalogs_Tooltip", resourceCulture);
            }
        }
        
        public static string CatalogSource {
            get {
                return ResourceManager.GetString("CatalogSource", resourceCulture);
            }
        }
        
        public static string CatalogSource_File {
            get {
                return ResourceManager.GetString("CatalogSource_File", resourceCulture);
            }
        }
        
        public static string CatalogSource_Previous {
            get {
                return ResourceManager.GetString("CatalogSource_Previous", resourceCulture);
            }
        }
        
        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        public static string CategoryBuiltin {
            get {
                return ResourceManager.GetString("CategoryBuiltin", resourceCulture);
            }
        }
        
        public static string CategoryUserDefinedApplication {
            get {
                return ResourceManager.GetString("CategoryUserDefinedApplication", resourceCulture);
            }
        }
        
        public static string CategoryUserDefinedWorkspace {
            get {
                return ResourceManager.GetString("CategoryUserDefinedWorkspace", resourceCulture);
            }
        }
        
        public static string Cation {
            get {
                return ResourceManager.GetString("Cation", resourceCulture);
            }
        }
        
        public static string Cations {
            get {
                return ResourceManager.GetString("Cations", resourceCulture);
            }
        }
        
        public static string CementDensity {
            get {
                return ResourceManager.GetString("CementDensity", resourceCulture);
            }
        }
        
        public static string CementThermalConductivity_Validation {
            get {
                return ResourceManager.GetString("CementThermalConductivity_Validation", resourceCulture);
            }
        }
        
        public static string CementThermalConductivityLabel {
            get {
                return ResourceManager.GetString("CementThermalConductivityLabel", resourceCulture);
            }
        }
        
        public static string CementTop {
            get {
                return ResourceManager.GetString("CementTop", resourceCulture);
            }
        }
        
        public static string CentrifugalCompressorCatalog {
            get {
                return ResourceManager.GetString("CentrifugalCompressorCatalog", resourceCulture);
            }
        }
        
        public static string CentrifugalCurve {
            get {
                return ResourceManager.GetString("CentrifugalCurve", resourceCulture);
            }
        }
        
        public static string ChangeColor {
            get {
                return ResourceManager.GetString("ChangeColor", resourceCulture);
            }
        }
        
        public static string ChangeinstepwithSensVar1_Tooltip {
            get {
                return ResourceManager.GetString("ChangeinstepwithSensVar1_Tooltip", resourceCulture);
            }
        }
        
        public static string ChangeinstepwithXAxis_Tooltip {
            get {
                return ResourceManager.GetString("ChangeinstepwithXAxis_Tooltip", resourceCulture);
            }
        }
        
        public static string CharacterMaxHintText {
            get {
                return ResourceManager.GetString("CharacterMaxHintText", resourceCulture);
            }
        }
        
        public static string CharactersPerLine {
            get {
                return ResourceManager.GetString("CharactersPerLine", resourceCulture);
            }
        }
        
        public static string ChargeData {
            get {
                return ResourceManager.GetString("ChargeData", resourceCulture);
            }
        }
        
        public static string ChargeDiameter {
            get {
                return ResourceManager.GetString("ChargeDiameter", resourceCulture);
            }
        }
        
        public static string ChargePenModel {
            get {
                return ResourceManager.GetString("ChargePenModel", resourceCulture);
            }
        }
        
        public static string ChargeType {
            get {
                return ResourceManager.GetString("ChargeType", resourceCulture);
            }
        }
        
        public static string ChargeWeight {
            get {
                return ResourceManager.GetString("ChargeWeight", resourceCulture);
            }
        }
        
        public static string Chart {
            get {
                return ResourceManager.GetString("Chart", resourceCulture);
            }
        }
        
        public static string Chart_AnnotationPosition {
            get {
                return ResourceManager.GetString("Chart_AnnotationPosition", resourceCulture);
            }
        }
        
        public static string Chart_AxesSeries {
            get {
                return ResourceManager.GetString("Chart_AxesSeries", resourceCulture);
            }
        }
        
        public static string Chart_AxisAddToParameter {
            get {
                return ResourceManager.GetString("Chart_AxisAddToParameter", resourceCulture);
            }
        }
        
        public static string Chart_AxisAutomaticMax {
            get {
                return ResourceManager.GetString("Chart_AxisAutomaticMax", resourceCulture);
            }
        }
        
        public static string Chart_AxisAutomaticMin {
            get {
                return ResourceManager.GetString("Chart_AxisAutomaticMin", resourceCulture);
            }
        }
        
        public static string Chart_AxisAutomaticMinMax {
            get {
                return ResourceManager.GetString("Chart_AxisAutomaticMinMax", resourceCulture);
            }
        }
        
        public static string Chart_AxisIncrement {
            get {
                return ResourceManager.GetString("Chart_AxisIncrement", resourceCulture);
            }
        }
        
        public static string Chart_AxisInverted {
            get {
                return ResourceManager.GetString("Chart_AxisInverted", resourceCulture);
            }
        }
        
        public static string Chart_AxisLabels {
            get {
                return ResourceManager.GetString("Chart_AxisLabels", resourceCulture);
            }
        }
        
        public static string Chart_AxisLabelStyle {
            get {
                return ResourceManager.GetString("Chart_AxisLabelStyle", resourceCulture);
            }
        }
        
        public static string Chart_AxisLabelValueFormat {
            get {
                return ResourceManager.GetString("Chart_AxisLabelValueFormat", resourceCulture);
            }
        }
        
        public static string Chart_AxisLogarithmic {
            get {
                return ResourceManager.GetString("Chart_AxisLogarithmic", resourceCulture);
            }
        }
        
        public static string Chart_AxisMax {
            get {
                return ResourceManager.GetString("Chart_AxisMax", resourceCulture);
            }
        }
        
        public static string Chart_AxisMin {
            get {
                return ResourceManager.GetString("Chart_AxisMin", resourceCulture);
            }
        }
        
        public static string Chart_AxisScales {
            get {
                return ResourceManager.GetString("Chart_AxisScales", resourceCulture);
            }
        }
        
        public static string Chart_AxisSelectParameter {
            get {
                return ResourceManager.GetString("Chart_AxisSelectParameter", resourceCulture);
            }
        }
        
        public static string Chart_AxisSeries {
            get {
                return ResourceManager.GetString("Chart_AxisSeries", resourceCulture);
            }
        }
        
        public static string Chart_AxisTicks {
            get {
                return ResourceManager.GetString("Chart_AxisTicks", resourceCulture);
            }
        }
        
        public static string Chart_AxisTicksMinorCount {
            get {
                return ResourceManager.GetString("Chart_AxisTicksMinorCount", resourceCulture);
            }
        }
        
        public static string Chart_AxisTitle {
            get {
                return ResourceManager.GetString("Chart_AxisTitle", resourceCulture);
            }
        }
        
        public static string Chart_AxisUnknown {
            get {
                return ResourceManager.GetString("Chart_AxisUnknown", resourceCulture);
            }
        }
        
        public static string Chart_ColorSeriesBy {
            get {
                return ResourceManager.GetString("Chart_ColorSeriesBy", resourceCulture);
            }
        }
        
        public static string Chart_Coordinates {
            get {
                return ResourceManager.GetString("Chart_Coordinates", resourceCulture);
            }
        }
        
        public static string Chart_Display {
            get {
                return ResourceManager.GetString("Chart_Display", resourceCulture);
            }
        }
        
        public static string Chart_Font {
            get {
                return ResourceManager.GetString("Chart_Font", resourceCulture);
            }
        }
        
        public static string Chart_FontColor {
            get {
                return ResourceManager.GetString("Chart_FontColor", resourceCulture);
            }
        }
        
        public static string Chart_FontSize {
            get {
                return ResourceManager.GetString("Chart_FontSize", resourceCulture);
            }
        }
        
        public static string Chart_FontStyle {
            get {
                return ResourceManager.GetString("Chart_FontStyle", resourceCulture);
            }
        }
        
        public static string Chart_Footer {
            get {
                return ResourceManager.GetString("Chart_Footer", resourceCulture);
            }
        }
        
        public static string Chart_Header {
            get {
                return ResourceManager.GetString("Chart_Header", resourceCulture);
            }
        }
        
        public static string Chart_Legend {
            get {
                return ResourceManager.GetString("Chart_Legend", resourceCulture);
            }
        }
        
        public static string Chart_LegendShowAxisVariable {
            get {
                return ResourceManager.GetString("Chart_LegendShowAxisVariable", resourceCulture);
            }
        }
        
        public static string Chart_PositionAllAxes {
            get {
                return ResourceManager.GetString("Chart_PositionAllAxes", resourceCulture);
            }
        }
        
        public static string Chart_RelativePosition {
            get {
                return ResourceManager.GetString("Chart_RelativePosition", resourceCulture);
            }
        }
        
        public static string Chart_Series {
            get {
                return ResourceManager.GetString("Chart_Series", resourceCulture);
            }
        }
        
        public static string Chart_SeriesFormat {
            get {
                return ResourceManager.GetString("Chart_SeriesFormat", resourceCulture);
            }
        }
        
        public static string Chart_SeriesFormatColor {
            get {
                return ResourceManager.GetString("Chart_SeriesFormatColor", resourceCulture);
            }
        }
        
        public static string Chart_SeriesFormatLineInverted {
            get {
                return ResourceManager.GetString("Chart_SeriesFormatLineInverted", resourceCulture);
            }
        }
        
        public static string Chart_SeriesFormatLineStairs {
            get {
                return ResourceManager.GetString("Chart_SeriesFormatLineStairs", resourceCulture);
            }
        }
        
        public static string Chart_SeriesFormatLineThickness {
            get {
                return ResourceManager.GetString("Chart_SeriesFormatLineThickness", resourceCulture);
            }
        }
        
        public static string Chart_SeriesMarks {
            get {
                return ResourceManager.GetString("Chart_SeriesMarks", resourceCulture);
            }
        }
        
        public static string Chart_SeriesMarkStyle {
            get {
                return ResourceManager.GetString("Chart_SeriesMarkStyle", resourceCulture);
            }
        }
        
        public static string Chart_SeriesMarksVisible {
            get {
                return ResourceManager.GetString("Chart_SeriesMarksVisible", resourceCulture);
            }
        }
        
        public static string Chart_SeriesMarkValueFormat {
            get {
                return ResourceManager.GetString("Chart_SeriesMarkValueFormat", resourceCulture);
            }
        }
        
        public static string Chart_SeriesPoints {
            get {
                return ResourceManager.GetString("Chart_SeriesPoints", resourceCulture);
            }
        }
        
        public static string Chart_SeriesPointsVisible {
            get {
                return ResourceManager.GetString("Chart_SeriesPointsVisible", resourceCulture);
            }
        }
    }
}
