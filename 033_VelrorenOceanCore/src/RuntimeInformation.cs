/*
 * Maps the runtime section, whose assemblyBinding element in the asm.v1 namespace wraps the
 * dependentAssembly entries. Validate replaces a missing list with an empty array and validates
 * each entry, stopping at the first exception thrown.
 */
namespace Velroren.Ocean.Core
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RuntimeInformation
    {
        [XmlArray(ElementName = "assemblyBinding", Namespace = "urn:schemas-microsoft-com:asm.v1", IsNullable = true)]
        [XmlArrayItem(typeof(DependentAssemblyInformation), ElementName = "dependentAssembly")]
        public DependentAssemblyInformation[] DependentAssemblies { get; set; }

        internal void Validate()
        {
            if (DependentAssemblies == null)
            {
                DependentAssemblies = new DependentAssemblyInformation[0];
                return;
            }
            foreach (var dependentAssembly in DependentAssemblies)
            {
                dependentAssembly.Validate();
            }
        }
    }
}
