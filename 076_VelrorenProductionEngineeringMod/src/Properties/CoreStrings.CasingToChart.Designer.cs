namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {

        public static string CasingEntranceHoleDiaAvg {
            get {
                return ResourceManager.GetString("CasingEntranceHoleDiaAvg", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CasingEntranceHoleDiaAvgTooltip {
            get {
                return ResourceManager.GetString("CasingEntranceHoleDiaAvgTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CasingHeadPressureLabel {
            get {
                return ResourceManager.GetString("CasingHeadPressureLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CasingHeadTemperature_Abbreviation {
            get {
                return ResourceManager.GetString("CasingHeadTemperature_Abbreviation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CasingInnerDiameter {
            get {
                return ResourceManager.GetString("CasingInnerDiameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CasingLiner {
            get {
                return ResourceManager.GetString("CasingLiner", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CasingOD {
            get {
                return ResourceManager.GetString("CasingOD", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CasingsLiners {
            get {
                return ResourceManager.GetString("CasingsLiners", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CasingString {
            get {
                return ResourceManager.GetString("CasingString", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CasingWeight {
            get {
                return ResourceManager.GetString("CasingWeight", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Catalog {
            get {
                return ResourceManager.GetString("Catalog", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Catalog_flowrate {
            get {
                return ResourceManager.GetString("Catalog_flowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Catalog_power {
            get {
                return ResourceManager.GetString("Catalog_power", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Catalog_torque {
            get {
                return ResourceManager.GetString("Catalog_torque", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CatalogDataNotDefined {
            get {
                return ResourceManager.GetString("CatalogDataNotDefined", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CatalogDeleteFailedMessage {
            get {
                return ResourceManager.GetString("CatalogDeleteFailedMessage", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CatalogExportFileName {
            get {
                return ResourceManager.GetString("CatalogExportFileName", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CatalogFileFilterSave {
            get {
                return ResourceManager.GetString("CatalogFileFilterSave", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CatalogFileFilterSqLite {
            get {
                return ResourceManager.GetString("CatalogFileFilterSqLite", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Catalogs {
            get {
                return ResourceManager.GetString("Catalogs", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Catalogs_Tooltip {
            get {
                return ResourceManager.GetString("Catalogs_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CatalogSource {
            get {
                return ResourceManager.GetString("CatalogSource", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CatalogSource_File {
            get {
                return ResourceManager.GetString("CatalogSource_File", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CatalogSource_Previous {
            get {
                return ResourceManager.GetString("CatalogSource_Previous", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Category {
            get {
                return ResourceManager.GetString("Category", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CategoryBuiltin {
            get {
                return ResourceManager.GetString("CategoryBuiltin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CategoryUserDefinedApplication {
            get {
                return ResourceManager.GetString("CategoryUserDefinedApplication", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CategoryUserDefinedWorkspace {
            get {
                return ResourceManager.GetString("CategoryUserDefinedWorkspace", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Cation {
            get {
                return ResourceManager.GetString("Cation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Cations {
            get {
                return ResourceManager.GetString("Cations", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CementDensity {
            get {
                return ResourceManager.GetString("CementDensity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CementThermalConductivity_Validation {
            get {
                return ResourceManager.GetString("CementThermalConductivity_Validation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CementThermalConductivityLabel {
            get {
                return ResourceManager.GetString("CementThermalConductivityLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CementTop {
            get {
                return ResourceManager.GetString("CementTop", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CentrifugalCompressorCatalog {
            get {
                return ResourceManager.GetString("CentrifugalCompressorCatalog", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CentrifugalCurve {
            get {
                return ResourceManager.GetString("CentrifugalCurve", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ChangeColor {
            get {
                return ResourceManager.GetString("ChangeColor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ChangeinstepwithSensVar1_Tooltip {
            get {
                return ResourceManager.GetString("ChangeinstepwithSensVar1_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ChangeinstepwithXAxis_Tooltip {
            get {
                return ResourceManager.GetString("ChangeinstepwithXAxis_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CharacterMaxHintText {
            get {
                return ResourceManager.GetString("CharacterMaxHintText", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CharactersPerLine {
            get {
                return ResourceManager.GetString("CharactersPerLine", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ChargeData {
            get {
                return ResourceManager.GetString("ChargeData", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ChargeDiameter {
            get {
                return ResourceManager.GetString("ChargeDiameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ChargePenModel {
            get {
                return ResourceManager.GetString("ChargePenModel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ChargeType {
            get {
                return ResourceManager.GetString("ChargeType", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ChargeWeight {
            get {
                return ResourceManager.GetString("ChargeWeight", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart {
            get {
                return ResourceManager.GetString("Chart", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AnnotationPosition {
            get {
                return ResourceManager.GetString("Chart_AnnotationPosition", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxesSeries {
            get {
                return ResourceManager.GetString("Chart_AxesSeries", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisAddToParameter {
            get {
                return ResourceManager.GetString("Chart_AxisAddToParameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisAutomaticMax {
            get {
                return ResourceManager.GetString("Chart_AxisAutomaticMax", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisAutomaticMin {
            get {
                return ResourceManager.GetString("Chart_AxisAutomaticMin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisAutomaticMinMax {
            get {
                return ResourceManager.GetString("Chart_AxisAutomaticMinMax", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisIncrement {
            get {
                return ResourceManager.GetString("Chart_AxisIncrement", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisInverted {
            get {
                return ResourceManager.GetString("Chart_AxisInverted", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisLabels {
            get {
                return ResourceManager.GetString("Chart_AxisLabels", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisLabelStyle {
            get {
                return ResourceManager.GetString("Chart_AxisLabelStyle", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisLabelValueFormat {
            get {
                return ResourceManager.GetString("Chart_AxisLabelValueFormat", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisLogarithmic {
            get {
                return ResourceManager.GetString("Chart_AxisLogarithmic", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisMax {
            get {
                return ResourceManager.GetString("Chart_AxisMax", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisMin {
            get {
                return ResourceManager.GetString("Chart_AxisMin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisScales {
            get {
                return ResourceManager.GetString("Chart_AxisScales", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisSelectParameter {
            get {
                return ResourceManager.GetString("Chart_AxisSelectParameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisSeries {
            get {
                return ResourceManager.GetString("Chart_AxisSeries", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisTicks {
            get {
                return ResourceManager.GetString("Chart_AxisTicks", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisTicksMinorCount {
            get {
                return ResourceManager.GetString("Chart_AxisTicksMinorCount", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisTitle {
            get {
                return ResourceManager.GetString("Chart_AxisTitle", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_AxisUnknown {
            get {
                return ResourceManager.GetString("Chart_AxisUnknown", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_ColorSeriesBy {
            get {
                return ResourceManager.GetString("Chart_ColorSeriesBy", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_Coordinates {
            get {
                return ResourceManager.GetString("Chart_Coordinates", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_Display {
            get {
                return ResourceManager.GetString("Chart_Display", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_Font {
            get {
                return ResourceManager.GetString("Chart_Font", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_FontColor {
            get {
                return ResourceManager.GetString("Chart_FontColor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_FontSize {
            get {
                return ResourceManager.GetString("Chart_FontSize", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_FontStyle {
            get {
                return ResourceManager.GetString("Chart_FontStyle", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_Footer {
            get {
                return ResourceManager.GetString("Chart_Footer", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_Header {
            get {
                return ResourceManager.GetString("Chart_Header", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_Legend {
            get {
                return ResourceManager.GetString("Chart_Legend", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_LegendShowAxisVariable {
            get {
                return ResourceManager.GetString("Chart_LegendShowAxisVariable", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_PositionAllAxes {
            get {
                return ResourceManager.GetString("Chart_PositionAllAxes", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_RelativePosition {
            get {
                return ResourceManager.GetString("Chart_RelativePosition", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_Series {
            get {
                return ResourceManager.GetString("Chart_Series", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_SeriesFormat {
            get {
                return ResourceManager.GetString("Chart_SeriesFormat", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_SeriesFormatColor {
            get {
                return ResourceManager.GetString("Chart_SeriesFormatColor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_SeriesFormatLineInverted {
            get {
                return ResourceManager.GetString("Chart_SeriesFormatLineInverted", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_SeriesFormatLineStairs {
            get {
                return ResourceManager.GetString("Chart_SeriesFormatLineStairs", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_SeriesFormatLineThickness {
            get {
                return ResourceManager.GetString("Chart_SeriesFormatLineThickness", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_SeriesMarks {
            get {
                return ResourceManager.GetString("Chart_SeriesMarks", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_SeriesMarkStyle {
            get {
                return ResourceManager.GetString("Chart_SeriesMarkStyle", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_SeriesMarksVisible {
            get {
                return ResourceManager.GetString("Chart_SeriesMarksVisible", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_SeriesMarkValueFormat {
            get {
                return ResourceManager.GetString("Chart_SeriesMarkValueFormat", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_SeriesPoints {
            get {
                return ResourceManager.GetString("Chart_SeriesPoints", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Chart_SeriesPointsVisible {
            get {
                return ResourceManager.GetString("Chart_SeriesPointsVisible", t2u3g5nvnox_t0j);
            }
        }
    }
}
