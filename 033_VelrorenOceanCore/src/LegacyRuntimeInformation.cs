namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Plug-in information made for a module that the application lists itself (in ocean.config or
    /// its system factory) instead of in a plug-in manifest.
    /// </summary>
    internal class LegacyRuntimeInformation : PluginRuntimeInformation
    {
        internal LegacyRuntimeInformation(ModuleReference module, ModuleTrust trust)
        {
            this.PluginId = new PluginIdentifier(module);
            this.Name = this.PluginId.Id;
            this.PluginTypeName = module.AssemblyQualifiedTypeName;
            this.Modules = new[] { module };
            this.Trust = trust;
        }

        public override bool IsLegacy => true;
    }
}
