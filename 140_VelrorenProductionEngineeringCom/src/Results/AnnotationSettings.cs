namespace Velroren.Production.Engineering.Common.Results
{
    /// <summary>
    /// Where a result annotation box first stands beside its item (offsets in the view's pixels) and
    /// whether it starts collapsed, on the map and on the schematic diagram, until the user moves it.
    /// </summary>
    public static class AnnotationSettings
    {
        public const double DefaultGISXOffset = 20;

        public const double DefaultGISYOffset = 20;

        public const double DefaultSchematicXOffset = 20;

        public const double DefaultSchematicYOffset = 20;

        public const bool DefaultCollapsed = false;
    }
}
