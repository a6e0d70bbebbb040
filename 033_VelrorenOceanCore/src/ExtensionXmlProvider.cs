/*
 * Reads the extension manifests listed in the oceanConfiguration section of the application's exe
 * configuration and exposes them as plugins. Read walks each module group's extension entries and
 * resolves each manifest path against the install path. It deserialises the files that exist and
 * logs missing or unreadable ones without stopping. Results are merged into the held list, so
 * Plugins stays empty until Read runs. Writing, installing, uninstalling and help reindexing throw
 * NotSupportedException, and Name is looked up under the key "name" in the settings provider.
 */
#region Using Directives

using System.Configuration;
using System.IO;
using System.Xml.Serialization;
using Velroren.Ocean.Core.Configuration;

#endregion

namespace Velroren.Ocean.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed class ExtensionXmlProvider : IPluginProvider
    {
        private readonly ISettingsProvider settingsProvider;

        private List<ExtensionRuntimeInformation> extenstions = new List<ExtensionRuntimeInformation>();

        public ExtensionXmlProvider( ISettingsProvider settingsProvider )
        {
            // Read and Name both dereference the provider, so a null one is rejected here.
            if( settingsProvider == null )
            {
                throw new ArgumentNullException( "settingsProvider" );
            }

            this.settingsProvider = settingsProvider;
        }

        public void Read()
        {
            // Read all the extension configuration manifests defined.
            var section =
                ConfigurationManager.OpenExeConfiguration( this.settingsProvider.ApplicationPath ).GetSection(
                    "oceanConfiguration" ) as OceanConfigurationSection;
            List<ExtensionRuntimeInformation> results = new List<ExtensionRuntimeInformation>();
            // If the section is missing or is of another type, the as-cast gives null and this
            // loop throws NullReferenceException.
            foreach( ModuleGroupElement module in section.ModuleGroups )
            {
                foreach( ExtensionElement extension in module.Extensions )
                {
                    string newPath = Path.Combine( this.settingsProvider.InstallPath, extension.ManifestPath );
                    if( File.Exists( newPath ) )
                    {
                        StreamReader tr = File.OpenText( newPath );
                        try
                        {
                            // Read the extension from the configuration manifest.
                            var s = new XmlSerializer( typeof( ExtensionRuntimeInformation ) );
                            // A malformed manifest throws here, and the catch logs it and moves
                            // on, so one bad file does not block the others.
                            results.Add( s.Deserialize( tr ) as ExtensionRuntimeInformation );
                        }
                        catch( Exception ex )
                        {
                            CoreLogger.Error( string.Format( "Cannot load extension manifest \"{0}\"", newPath ), "GeneralException", ex );
                        }
                        finally
                        {
                            // Closing in finally releases the file whether or not deserialisation
                            // succeeded.
                            tr.Close();
                        }
                    }
                    else
                    {
                        CoreLogger.Warn( string.Format( "Cannot find extension manifest \"{0}\"", newPath ) );
                    }
                }
            }

            // Union keeps the entries already held and adds new ones, dropping items equal under
            // the type's default equality comparer. Repeated Read calls therefore add only entries
            // that compare unequal to existing ones.
            this.extenstions = (from e in this.extenstions.Union( results ) select e).ToList();
        }

        public void Write()
        {
            throw new NotSupportedException();
        }

        public bool CanWrite()
        {
            return false;
        }

        public IEnumerable<ComponentRuntimeInformation> Plugins
        {
            get
            {
                return this.extenstions;
            }
        }

        public void InstallPlugin( IPluginPackage package )
        {
            throw new NotSupportedException();
        }

        public void UninstallPlugin( PluginIdentifier id )
        {
            throw new NotSupportedException();
        }

        public string Name
        {
            get
            {
                return this.settingsProvider["name"];
            }
        }

        public bool ReIndexHelpFiles( string appPath )
        {
            throw new NotSupportedException();
        }
    }
}
