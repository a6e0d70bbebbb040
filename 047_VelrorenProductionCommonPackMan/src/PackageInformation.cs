using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Velroren.Production.Common.PackMan
{
    /// <summary>
    /// This class defines the package information and is tracked externally because
    /// we don't want to add these to the assemblies exposed from the PackMap.
    /// </summary>
    [DataContract(Namespace = "tag:com.velroren.production,2013:packman")]
    public class PackageInformation : INotifyPropertyChanged
    {
        /// <summary>
        /// Fixed member names keep the serialized form stable even if the fields are renamed.
        /// </summary>
        [DataMember(Name = "IsEnabled")]
        private bool _isEnabled;
        [DataMember(Name = "Assemblies")]
        private List<AssemblyInformation> _assemblies;

        private PackageInformation()
        {
            /* This is being done to avoid initialization issues by DataContract Serializer
             * Although we are not doing much in the parameterized constructor, for the time being
             * it's the best way forward. */
        }
        /// <summary>
        /// A new package starts disabled and with no assemblies.
        /// </summary>
        internal PackageInformation(PackageMetadata metadata)
        {
            Metadata = metadata;
            _assemblies = new List<AssemblyInformation>();
        }

        public string Name
        {
            get
            {
                // Falls back to Id when Name is null or empty, e.g. Name "" with Id "x" gives "x".
                string name = Metadata.Name;
                if (string.IsNullOrEmpty(name))
                    name = Metadata.Id;
                return name;
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                // Raises events only on a real change. Each assembly also gets IsEnabled, after
                // the package's own event.
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                    foreach (var asm in _assemblies)
                        asm.OnPropertyChanged("IsEnabled");
                }
            }
        }

        [DataMember]
        public PackageMetadata Metadata { get; protected set; }

        public IEnumerable<AssemblyInformation> Assemblies { get { return _assemblies; } }

        internal void AddAssemblyInformation(AssemblyInformation assemblyInfo)
        {
            _assemblies.Add(assemblyInfo);
        }

        internal void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region OnDeserialization
        /// <summary>
        /// DataContractSerializer runs no constructor, so each assembly's link back to this package
        /// is set again here.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            foreach (var assemblyInfo in _assemblies)
            {
                assemblyInfo.Package = this;
            }
        }
        #endregion
    }
}
