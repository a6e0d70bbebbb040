using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Information about the assembly row of plugin index.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlRoot("Assembly", IsNullable = true)]
    public class AssemblyInformation
    {
        #region Methods

        #region Public Methods

        /// <summary>
        /// To get the full name of the assembly.
        /// </summary>
        /// <returns>Assembly's full name.</returns>
        public override string ToString()
        {
            return FullName;
        }

        /// <summary>
        /// Converts AssemblyInformation to AssemblyName.
        /// </summary>
        /// <param name="info"></param>
        /// <returns>AssemblyName</returns>
        public static implicit operator AssemblyName(AssemblyInformation info)
        {
            // The full name must parse as an assembly name, or the AssemblyName constructor
            // throws. info must be non-null.
            return new AssemblyName(info.FullName) { CodeBase = info.CodeBase };
        }

        /// <summary>
        /// Converts AssemblyName to AssemblyInformation.
        /// </summary>
        /// <param name="name"></param>
        /// <returns>AssemblyInformation</returns>
        public static implicit operator AssemblyInformation(AssemblyName name)
        {
            // Only the full name and codebase are carried over; the public key object and the
            // flags are not.
            return new AssemblyInformation
                       {
                           FullName = name.FullName,
                           CodeBase = name.CodeBase,
                       };
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// To create information about the assembly row of plugin index.
        /// </summary>
        /// <param name="fullName">Assembly name</param>
        /// <returns>AssemblyInformation</returns>
        internal static AssemblyInformation Create(string fullName)
        {
            // CodeBase is left null; it has to be set separately for plugins that need an explicit
            // location.
            return new AssemblyInformation { FullName = fullName };
        }
        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the full name of the physical assembly - for  resolving the assembly.
        /// </summary>
        [XmlAttribute("Name")]
        public string FullName;

        /// <summary>
        /// Gets or sets the codebase of the assembly e.g.,/Plugin/xxxx.dll - must be specified
        /// for plugins, which are delivered together with Core Services.
        /// </summary>
        public string CodeBase;

        #endregion
    }
}
