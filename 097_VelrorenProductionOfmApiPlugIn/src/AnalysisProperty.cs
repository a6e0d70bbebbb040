namespace Velroren.Production.Ofm.Api.PlugIn
{
    /// <summary>
    /// Represents an analysis property.
    /// </summary>
    public abstract class AnalysisProperty : OfmType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisProperty" /> class.
        /// </summary>
        protected AnalysisProperty()
        {
        }
    }
}
