/*
 * Plugin file store whose file depends on process bitness: Plugins_x64.xml or Plugins_x86.xml,
 * under a VELROREN subfolder of the common application data folder.
 */
using System.IO;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    public class PluginFileStore : PluginFileStoreBase
    {
        /// <summary>
        /// A pointer size of 8 bytes means a 64-bit process and gives "x64"; any other size gives
        /// "x86".
        /// </summary>
        public PluginFileStore() : this(global::System.IntPtr.Size == 8 ? "x64" : "x86")
        {
        }

        /// <summary>
        /// The bit string is used as given; for example, "x64" yields the file name
        /// Plugins_x64.xml.
        /// </summary>
        public PluginFileStore(string bit) : base()
        {
            var name = "Plugins";
            var pluignfile = name + "_" + bit + ".xml";
            PluginsFile = Path.Combine(global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.CommonApplicationData)
                , "VELROREN", "Pipesim 2026.2", pluignfile);

        }
    }
}
