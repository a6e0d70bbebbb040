/*
 * Pairs a message about a failed plugin load with the exception behind it.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    public class PluginLoadError
    {
        public string Error { get; set; }
        public Exception Exception { get; set; }
    }
}
