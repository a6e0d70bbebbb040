namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Globalization;
    using global::System.Runtime.Serialization;

    /// <summary>
    /// A function that a plug-in library exports to the engine: its names, how it links and its
    /// parameters. The kinds of entry point derive from it.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(Parameter))]
    public class EntryPoint
    {
        public EntryPoint()
        {
            Parameters = new List<Parameter>();
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string FunctionName { get; set; }

        [DataMember]
        public LinkageInfo LinkageInfo { get; set; }

        [DataMember]
        public Plugin Plugin { get; set; }

        [DataMember]
        public ICollection<Parameter> Parameters { get; set; }

        /// <summary>The text of a parameter value as the engine reads it (invariant culture).</summary>
        protected static string GetParameterValueString(Plugin plugin, string measurement, object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>An entry point that computes a flow correlation, and the view that edits it.</summary>
    [Serializable]
    [DataContract]
    public class FlowCorrelationEntryPoint : EntryPoint
    {
        [DataMember]
        public FlowCorrelationEntryPointType EntryPointType { get; set; }

        [DataMember]
        public FlowCorrelationEntryPointType UsedAsType { get; set; }

        [DataMember]
        public string ViewTypeName { get; set; }

        public Type ViewType { get; set; }

        public Type ViewModelType { get; set; }

        /// <summary>The licence feature the correlation needs; empty when it needs none.</summary>
        [DataMember]
        public string RequiredLicenseFeature { get; set; }

        /// <summary>The name the model stores for the correlation, as <see cref="Plugins.Plugin.StorageName"/> does for its plug-in.</summary>
        public string StorageName
        {
            get { return this.Name; }
        }

        public string GetPluginFileName()
        {
            return this.Plugin.FileName;
        }

        /// <summary>The engine's entry point type: the name of the type, as the user profile entry point writes its own.</summary>
        public string GetEntryPointType()
        {
            return EntryPointType.ToString();
        }

        /// <summary>
        /// The UserDll line of the correlation in the form the user equipment and user profile entry
        /// points write theirs; <paramref name="name"/> is the plug-in and entry point name (spaces made
        /// underscores) that the correlation lines name it by.
        /// </summary>
        public string GenerateInputLines(FlowCorrelationEntryPointType usedAsType, out string name)
        {
            name = (this.Plugin.Name + "_" + Name).Replace(' ', '_');
            return string.Format("UserDll filename = '{0}' psname = '{1}' epname = '{2}' linktype = {3} eptype = {4} title = '{5}' ",
                GetPluginFileName(), name, FunctionName, (int)LinkageInfo, usedAsType, DisplayName);
        }

        /// <summary>
        /// The options of the correlation's UserDll keyword. Nothing in the code gives a flow
        /// correlation's options a form, so there are none: the keyword writer leaves an empty
        /// options text out.
        /// </summary>
        public string GenerateOptions()
        {
            return string.Empty;
        }

        /// <summary>The short description: the first eight characters of the name, as the user profile entry point writes its own.</summary>
        public string GenerateDescription()
        {
            return Name.Substring(0, Name.Length >= 8 ? 8 : Name.Length);
        }
    }

    /// <summary>One choice of an <see cref="OptionParameter"/>.</summary>
    [Serializable]
    [DataContract]
    public class Option
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public object Value { get; set; }

        public Option Clone()
        {
            return (Option)MemberwiseClone();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The plug-in service of the plug-ins that ship with the product; the host registers it in the
    /// service directory beside the user plug-in service.
    /// </summary>
    public abstract class BuiltinPluginService : IPluginService
    {
        public abstract IEnumerable<Plugin> Plugins { get; }

        public abstract IEnumerable<PluginLoadError> LoadErros { get; }

        public abstract IEnumerable<EntryPoint> ConfiguredEntryPoints { get; }

        public abstract event EventHandler<PluginSettingsSavedEventArgs> SettingsSaved;

        public abstract event EventHandler<global::System.Collections.Specialized.NotifyCollectionChangedEventArgs> PluginsCollectionChanged;

        public abstract void InitializePlugins();

        public abstract Logger.LogEntryItem RegisterPlugin(Plugin plugin, bool replaceExisting);

        public abstract Logger.LogEntryItem RegisterPlugin(string pluginLibraryName, bool replaceExisting);

        public abstract void UnregisterPlugin(Plugin plugin);

        public abstract IEnumerable<Plugin> GetPlugins(PluginType pluginType);

        public abstract Plugin GetPlugin(PluginType pluginType, string pluginDisplayName);

        public abstract EntryPoint GetEntryPoint(string pluginDisplayName, string entryPointName);

        public abstract void SaveConfiguredEntryPoint(EntryPoint entryPoint);

        public abstract void ProductionWorkspaceReady();

        public abstract IEnumerable<EntryPoint> GetConfiguredEntryPoints(bool removeOrphand);

        public abstract void RemoveEntryPoint(IEnumerable<EntryPoint> entries);
    }

    /// <summary>Raised when the plug-in settings were saved.</summary>
    public class PluginSettingsSavedEventArgs : EventArgs
    {
    }
}
