// Written for this build: the first commit uses this enum of the Ofm common assembly but no part
// holds it.
namespace Velroren.Production.Ofm.Common.Extensions
{
    /// <summary>
    /// How fully a chart shows its annotations.
    /// </summary>
    public enum AnnotationDisplayState
    {
        Full,
        Half,
        Off,
        None,
        Relevant,
        ShowRecommended,

        // Annotations shown and the chart in annotation mode (a click adds or picks one).
        ModeAnnotationOn,

        // The decline curve analysis's names.
        Visible = Full,
        Include = Full,
        CurvesOnly = Half,
        Exclude = Off
    }
}
