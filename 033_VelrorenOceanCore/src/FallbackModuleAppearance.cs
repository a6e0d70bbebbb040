using System;
using System.Reflection;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// An IModuleAppearance implementation used if the Module does not defin its own
    /// appearance.
    /// </summary>
    internal class FallbackModuleAppearance : IModuleAppearance
    {
        #region Fields
        /// <summary>
        /// The module type
        /// </summary>
        internal readonly Type moduleType;
        #endregion

        #region Constructors
        /// <summary>
        /// Instantiates an instance of the FallbackModuleAppearance with the module type set to
        /// the given moduleType.
        /// </summary>
        /// <param name="moduleType">The type of the module this appearance should represent</param>
        public FallbackModuleAppearance(Type moduleType)
        {
            // No null check here; a null type throws only when DisplayName or Description is read.
            this.moduleType = moduleType;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// The display name of the module to present to the user
        /// </summary>
        /// <value>Returns the full name of the moduleType</value>
        public string DisplayName
        {
            // Full name without assembly, used as the display text when the module declares no
            // appearance.
            get
            {
                return moduleType.FullName;
            }
        }

        /// <summary>
        /// Returns a more elaborate Description of the module
        /// </summary>
        /// <value>
        /// Returns the AssemblyQualifiedName of the moduleType
        /// </value>
        public string Description
        {
            get
            {
                return moduleType.AssemblyQualifiedName;
            }
        }

        /// <summary>
        /// The user guide webpage
        /// </summary>
        /// <value>
        /// Returns null
        /// </value>
        public Uri ModuleUri
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the name of the image resource to use
        /// </summary>
        /// <value>
        /// The generic module appearance image resource
        /// </value>
        public string ImageResourceName
        {
            get
            {
                // Builds the embedded resource name from this class's namespace and name plus
                // ".Module." and ".png", so renaming or moving the class changes the resource
                // looked up.
                return typeof(FallbackModuleAppearance).Namespace + ".Module." +
                    typeof(FallbackModuleAppearance).Name + ".png";
            }
        }
        #endregion
    }
}
