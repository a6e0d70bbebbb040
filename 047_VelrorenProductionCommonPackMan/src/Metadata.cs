/*
 * Describes a packaged assembly, its enabled state and its modules and components as serializable
 * data contracts. AssemblyInformation pairs a package with an AssemblyMetadata and raises
 * PropertyChanged when its effective enabled state changes. AssemblyMetadata keeps the assembly
 * URI, a name and description read through BoundAttributeTypeInformation, and module and component
 * lists filled by internal Add calls. After deserialization, components are linked back to their
 * assembly.
 */
namespace Velroren.Production.Common.PackMan
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.PackMan.Internals;

    using System.Runtime.Serialization;

    [DataContract]
    public class AssemblyInformation : INotifyPropertyChanged
    {
        private AssemblyInformation()
        {}

        internal AssemblyInformation(PackageInformation package, AssemblyMetadata metadata)
        {
            this.Package = package;
            this.Metadata = metadata;
        }

        public PackageInformation Package { get; internal set; }
        /// <summary>
        /// Holds only this assembly's own flag and is serialized under the name IsEnabled; the
        /// package's flag is not stored here.
        /// </summary>
        [DataMember(Name="IsEnabled")]
        private bool _isEnabled;
        /// <summary>
        /// <para>This attribute can be opted by Console application to Disable some Assemblies which are added by default</para>
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                // Both flags must be true: own true with package false yields false.
                return _isEnabled && this.Package.IsEnabled;
            }
            set
            {
                // Old and new effective values are compared, so setting true while the package is
                // disabled raises no event.
                bool oldValue = this.IsEnabled;
                _isEnabled = value;
                if (this.IsEnabled != oldValue) this.OnPropertyChanged("IsEnabled");
            }
        }

        [DataMember]
        public AssemblyMetadata Metadata { get; protected set; }

        internal void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }


    [DataContract]
    public class AssemblyMetadata : NamedMetadata
    {
        private AssemblyMetadata()
        {}

        /// <summary>
        /// Name and Description come from the attribute information, with status passed to each
        /// lookup; both lists start empty.
        /// </summary>
        internal AssemblyMetadata(Uri assemblyUri, BoundAttributeTypeInformation attributeInformation, IStatus status)
        {
            this.AssemblyUri = assemblyUri;
            this.Name = attributeInformation.GetName(status);
            this.Description = attributeInformation.GetDescription(status);

            this._modules = new List<ModuleMetadata>();
            this._components = new List<ComponentMetadata>();
        }



        [DataMember]
        public Uri AssemblyUri { get; protected set; }

        [DataMember(Name="Modules")]
        private List<ModuleMetadata> _modules;

        public IEnumerable<ModuleMetadata> Modules { get { return _modules; } }

        internal void AddModule(ModuleMetadata module)
        {
            _modules.Add(module);
        }

        [DataMember(Name="Components")]
        private List<ComponentMetadata> _components;

        public IEnumerable<ComponentMetadata> Components { get { return _components; } }

        internal void AddComponent(ComponentMetadata component)
        {
            _components.Add(component);
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Sets Parent on every deserialized component to this assembly.
            foreach (ComponentMetadata componentMetadata in _components)
            {
                componentMetadata.Parent = this;
            }
        }
    }

    [DataContract]
    public class ModuleMetadata : ClassMetadata
    {
        private ModuleMetadata()
        {}

        /// <summary>
        /// Parent, attribute information and status all go to the ClassMetadata constructor.
        /// </summary>
        internal ModuleMetadata(AssemblyMetadata parent, BoundAttributeTypeInformation attributeInformation, IStatus status)
            : base(parent, attributeInformation, status)
        {
        }

    }




}
