using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    /// <summary>
    /// Dummy Plugin Store class
    /// </summary>
    /// <remarks>
    /// <note type="information">This class is related to Enterprise Platform functionality (PlugIn functionality) and is the API to load plug-in files. </note>
    /// 
    /// </remarks>
    public class PluginStore
    {
        /// <summary>
        /// Returns an empty plug in list
        /// </summary>
        /// <param name="errors">List of errors</param>
        /// <returns>An empty plugin list</returns>
        public virtual Plugin[] Load(IList<PluginLoadError> errors)
        {
            // Always returns a new empty array and never adds anything to errors, so callers see
            // no plug-ins and no load failures.
            return new Plugin[0];
        }

        /// <summary>
        /// Mehtod to save existing plugin list
        /// </summary>
        public virtual void Save(List<Plugin> plugins)
        {
        }
    }
}
