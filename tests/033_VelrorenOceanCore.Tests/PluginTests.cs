using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using Velroren.Ocean.Core.Configuration;
using Xunit;

namespace Velroren.Ocean.Core.Tests
{
    public class SamplePlugin : Plugin
    {
        public override PluginIdentifier PluginId => new PluginIdentifier("Sample", new Version(1, 0));
        public override string Name => "Sample";
        public override string Description => null;
        public override string ImageResourceName => null;
        public override Uri PluginUri => null;
        public override ModuleTrust Trust => ModuleTrust.DefaultTrust;
        public override string Contact => null;
        public override string Author => null;
        public override string AppVersion => null;
        public override IEnumerable<ModuleReference> Modules => new ModuleReference[0];
        public override IEnumerable<PluginIdentifier> Dependencies => new PluginIdentifier[0];
    }

    /// <summary>
    /// An application folder whose app.exe.config names a plugin.xml store, as the host ships it.
    /// </summary>
    public class PluginTests : IDisposable
    {
        private const string Config = @"<?xml version=""1.0""?>
<configuration>
  <configSections>
    <section name=""oceanConfiguration"" type=""Velroren.Ocean.Core.Configuration.OceanConfigurationSection, Velroren.Ocean.Core"" />
  </configSections>
  <oceanConfiguration>
    <pluginManagerSettings>
      <pluginProviders>
        <add name=""user"" typeName=""Velroren.Ocean.Core.Configuration.PluginXmlProvider, Velroren.Ocean.Core"" uri=""{ApplicationRoot}/plugin.xml"" />
      </pluginProviders>
      <securityProvider typeName=""Velroren.Ocean.Core.PluginSecurityProvider, Velroren.Ocean.Core"" uri=""{ApplicationRoot}/security.xml"" />
    </pluginManagerSettings>
  </oceanConfiguration>
</configuration>";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "ocean-" + Guid.NewGuid().ToString("N"));
        private readonly string appPath;

        public PluginTests()
        {
            Directory.CreateDirectory(folder);
            appPath = Path.Combine(folder, "app.exe");
            File.Copy(typeof(PluginTests).Assembly.Location, appPath);
            File.WriteAllText(appPath + ".config", Config);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static PluginRuntimeInformation Manifest(string id, string version, string trust = null, string token = null)
        {
            return new PluginRuntimeInformation
            {
                Name = id,
                PluginId = new PluginIdentifier(id, new Version(version)),
                PluginTypeName = typeof(SamplePlugin).AssemblyQualifiedName,
                ReleaseDate = new DateTime(2020, 1, 1),
                TrustInformation = trust == null ? null : new ModuleTrustInformation { Name = trust, PublicKeyTokenString = token },
                Modules = new ModuleReference[0],
            };
        }

        private string Pip(PluginRuntimeInformation manifest)
        {
            string pip = Path.Combine(folder, manifest.Name + manifest.PluginId.VersionString + ".pip");
            using (ZipArchive zip = ZipFile.Open(pip, ZipArchiveMode.Create))
            {
                using (var writer = new StreamWriter(zip.CreateEntry("plugin.xml").Open()))
                {
                    new XmlSerializer(typeof(PluginRuntimeInformation)).Serialize(writer, manifest);
                }
                // The plug-in's assembly, which the loader looks for in the code base.
                zip.CreateEntryFromFile(typeof(SamplePlugin).Assembly.Location, Path.GetFileName(typeof(SamplePlugin).Assembly.Location));
                using (var writer = new StreamWriter(zip.CreateEntry("doc/version.txt").Open()))
                {
                    writer.Write(manifest.PluginId.VersionString);
                }
            }
            return pip;
        }

        private PluginManager OpenPluginManager()
        {
            return PluginManagerExtensions.CreatePluginManager(appPath);
        }

        [Fact]
        public void PipIsInstalledIntoPluginXmlAndUninstalled()
        {
            PluginManager manager = OpenPluginManager();
            IPluginProvider store = manager.PluginProviders.Single();
            manager.Install(store, Pip(Manifest("Sample", "1.0")));
            store.Write();

            // A new manager reads the plug-in back from plugin.xml.
            PluginManager reopened = OpenPluginManager();
            ComponentRuntimeInformation installed = reopened.GetInstalledPlugin(new PluginIdentifier("Sample", new Version(1, 0)));
            Assert.NotNull(installed);
            Assert.Equal(Path.Combine(folder, "Extensions", "Sample_1.0"), installed.CodeBase);
            Assert.Equal("1.0", File.ReadAllText(Path.Combine(installed.CodeBase, "doc", "version.txt")));

            Assert.True(reopened.Uninstall(installed, false));
            reopened.PluginProviders.Single().Write();

            Assert.False(Directory.Exists(installed.CodeBase));
            Assert.Empty(OpenPluginManager().InstalledPlugins);
        }

        [Fact]
        public void NewerVersionReplacesTheInstalledOneButTheSameVersionIsRefused()
        {
            PluginManager manager = OpenPluginManager();
            IPluginProvider store = manager.PluginProviders.Single();
            string first = Pip(Manifest("Sample", "1.0"));
            manager.Install(store, first);

            Assert.Throws<PluginXmlProviderException>(() => manager.Install(store, first));

            manager.Install(store, Pip(Manifest("Sample", "2.0")));
            ComponentRuntimeInformation installed = manager.InstalledPlugins.Single();
            Assert.Equal(new Version(2, 0), installed.PluginId.Version);
            Assert.False(Directory.Exists(Path.Combine(folder, "Extensions", "Sample_1.0")));
            Assert.Equal("2.0", File.ReadAllText(Path.Combine(installed.CodeBase, "doc", "version.txt")));
        }

        [Theory]
        [InlineData(PluginSecurityLevel.Low, "Weak,Keyed,Publisher,Ocean", "")]
        [InlineData(PluginSecurityLevel.Medium, "Publisher,Ocean", "Keyed")]
        [InlineData(PluginSecurityLevel.High, "Publisher,Ocean", "")]
        [InlineData(PluginSecurityLevel.VeryHigh, "Ocean", "")]
        public void SecurityLevelDecidesWhichPluginsLoad(PluginSecurityLevel level, string loaded, string contingent)
        {
            PluginManager manager = OpenPluginManager();
            IPluginProvider store = manager.PluginProviders.Single();
            manager.Install(store, Pip(Manifest("Weak", "1.0", "SomeTrust")));
            manager.Install(store, Pip(Manifest("Keyed", "1.0", "SomeTrust", "0123456789abcdef")));
            manager.Install(store, Pip(Manifest("Publisher", "1.0", "Publisher")));
            manager.Install(store, Pip(Manifest("Ocean", "1.0", CoreSystem.OceanTrust.Name)));
            store.Write();

            var security = new DefaultSecurityProvider { SecurityLevel = level };
            security.AddTrustedPublisher(new ModuleTrust("Publisher"));
            var runtime = new PluginRuntimeManager(OpenPluginManager().PluginProviders, security);

            Assert.Equal(loaded, string.Join(",", runtime.LoadedPlugins.Select(p => p.Name)));
            Assert.Equal(contingent, string.Join(",", runtime.MediumSecurityContingentPlugins.Select(p => p.Name)));
            Assert.All(runtime.LoadedPlugins, p => Assert.Equal(typeof(SamplePlugin), p.PluginType));
        }

        [Fact]
        public void PluginsThatDependOnEachOtherBothLoad()
        {
            PluginManager manager = OpenPluginManager();
            IPluginProvider store = manager.PluginProviders.Single();
            PluginRuntimeInformation first = Manifest("First", "1.0"), second = Manifest("Second", "1.0");
            first.Dependencies = new[] { second.PluginId };
            second.Dependencies = new[] { first.PluginId };
            manager.Install(store, Pip(first));
            manager.Install(store, Pip(second));
            store.Write();

            var security = new DefaultSecurityProvider { SecurityLevel = PluginSecurityLevel.Low };
            var runtime = new PluginRuntimeManager(OpenPluginManager().PluginProviders, security);

            Assert.Equal("First,Second", string.Join(",", runtime.LoadedPlugins.Select(p => p.Name)));
        }

        [Fact]
        public void SecuritySettingsChangedBeforeAnyReadAreSaved()
        {
            // The settings file as an earlier run left it, with the default level and no publishers.
            PluginManagerExtensions.GetPluginSecurityProviderSettings(appPath).Write();

            IPluginSecurityProvider security = PluginManagerExtensions.GetPluginSecurityProviderSettings(appPath);
            security.SecurityLevel = PluginSecurityLevel.High;
            security.AddTrustedPublisher(new ModuleTrust("Publisher"));
            security.Write();

            IPluginSecurityProvider reread = PluginManagerExtensions.GetPluginSecurityProviderSettings(appPath);
            Assert.Equal(PluginSecurityLevel.High, reread.SecurityLevel);
            Assert.Equal("Publisher", reread.TrustedPublishers.Single().Name);
        }
    }
}
