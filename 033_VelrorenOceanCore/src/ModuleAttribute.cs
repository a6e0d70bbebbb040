using System;
using System.Reflection;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// This attribute is used for listing Modules implemented in plug-in assemblies.
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public sealed class ModuleAttribute : Attribute
    {
        #region Fields
        private readonly Type moduleClass;
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor requiring the type of the module implementation.
        /// </summary>
        /// <param name="moduleClass">The module class type implementing IModule.</param>
        /// <exception cref="ArgumentNullException">if <paramref name="moduleClass"/> is null</exception>
        /// <exception cref="ModuleException">if <paramref name="moduleClass"/> is not null and
        /// does not implement <see cref="IModule"/></exception>
        public ModuleAttribute(Type moduleClass)
        {
            // Validated in the constructor, so an attribute with an invalid type fails when the
            // attributes are read, not when they are applied.
            CheckModuleClass(moduleClass);

            this.moduleClass = moduleClass;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets the module class.
        /// </summary>
        /// <value>The module class.</value>
        public Type ModuleClass
        {
            get { return moduleClass; }
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Gets all <see cref="ModuleAttribute"/>s from a given assembly.
        /// </summary>
        /// <param name="assembly">the assembly to retrieve the attributes from</param>
        /// <returns>An array of all found <see cref="ModuleAttribute"/>s, empty array if none were found.</returns>
        /// <exception cref="ArgumentNullException">if <paramref name="assembly"/> is <b>null</b></exception>
        public static ModuleAttribute[] GetAll(Assembly assembly)
        {
            ArgumentValidation.CheckForNullReference(assembly, "assembly");

            // The cast holds because GetCustomAttributes with a specific attribute type returns an
            // array of that type; no attributes gives an empty array.
            return (ModuleAttribute[])assembly.GetCustomAttributes(typeof(ModuleAttribute), false);
        }

        internal static void CheckModuleClass(Type moduleClass)
        {
            ArgumentValidation.CheckForNullReference(moduleClass, "moduleClass");

            // Interfaces and abstract types implementing IModule also pass; only assignability is
            // checked.
            if (!typeof(IModule).IsAssignableFrom(moduleClass))
            {
                throw new ModuleException(Resources.ExceptionModuleMustImplementIModuleInterface);
            }
        }
        #endregion
    }
}
