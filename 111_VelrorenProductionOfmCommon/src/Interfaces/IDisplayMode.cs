/*
 * Toggles and reports display mode, identifies an analysis by string GUID and name, and sets or
 * clears a colored property.
 */
namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IDisplayMode
    {
        void ToggleDisplayMode();

        string AnalysisStringGuid { get; }

        string AnalysisName { get; }

        void SetAnnotationManagerColoredProperty(string coloredProperty);
        void ClearColoredProperty(string coloredProperty);
        bool IsDisplayMode { get; }
    }
}
