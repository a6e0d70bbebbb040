/*
 * Internal contract that installs a plugin package and returns a string, uninstalls a plugin, and
 * gives a component's code base.
 */
using System;
using System.Xml.XPath;

namespace Velroren.Ocean.Core.Configuration
{
  interface IPluginFileManager
  {
    string Install(IPluginPackage package);
    void Uninstall(PluginRuntimeInformation plugin);
    String GetCodeBase(ComponentRuntimeInformation plugin);
  }
}
