namespace Velroren.Production.Ofm.Api.PlugIn
{
    /// <summary>
    /// Special analysis base class that is hidden from API consumers.
    /// </summary>
    /// <typeparam name="T">The analysis type.</typeparam>
    internal abstract class InternalAnalysis<T> : Analysis<T> where T : Analysis
    {
        /// <summary>
        /// Being internal, this base lets analyses inside the library use the typed builder without
        /// exposing the type to plug-ins.
        /// </summary>
        protected InternalAnalysis()
        {
        }
    }
}
