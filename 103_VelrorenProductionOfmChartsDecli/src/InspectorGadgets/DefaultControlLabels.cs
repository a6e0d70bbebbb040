// Written for this build: the first commit's decline curve inspector gadgets name their groups and
// properties through this class but no part holds it. Plain wording, as the chart plug-ins' other
// gadgets write the same labels.
namespace Velroren.Production.Ofm.Charts.DeclineCurves.InspectorGadgets
{
    public static class DefaultControlLabels
    {
        public const string Style = "Style";
        public const string StyleType = "Style Type";
        public const string Default = "Default";
        public const string Custom = "Custom";
        public const string Info = "Info";
        public const string LineColor = "Line Color";
        public const string LineType = "Line Type";
        public const string LineThickness = "Line Thickness";
        public const string MarkerFillColor = "Marker Fill Color";
        public const string MarkerBorderColor = "Marker Border Color";
        public const string MarkerShape = "Marker Shape";
        public const string MarkerSize = "Marker Size";
        public const string ShowLabels = "Show Labels";
        public const string CaseProperty = "Case";
        public const string PhaseProperty = "Phase";
        public const string EntityProperty = "Entity";
        public const string TemplateProperty = "Template";
        public const string AlgorithmTypeProperty = "Algorithm";
        public const string BackgroundColor = "Background Color";
        public const string Tables = "Tables";
        public const string Decimals = "Decimals";
        public const string Schedule = "Schedule";
        public const string Summary = "Summary";
        public const string DataSheet = "Data Sheet";
        public const string Font = "Font";
        public const string FontSize = "Font Size";
        public const string FontColor = "Font Color";
    }
}
