using System;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// The ModuleAppearance
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class ModuleAppearanceAttribute : Attribute
    {
        #region Properties

        /// <summary>
        /// Gets the AppearanceType.
        /// </summary>
        /// <value>
        /// The AppearanceType.
        /// </value>
        public Type AppearanceType
        {
            get { return appearanceType; }
        }

        #endregion

        #region Fields

        private readonly Type appearanceType;

        #endregion

        #region Constructors
        /// <summary>
        /// Instantiates an instance of the ModuleAppearanceAttribute
        /// </summary>
        /// <param name="appearanceType">a type implementating <see cref="IModuleAppearance"/></param>
        public ModuleAppearanceAttribute(Type appearanceType)
        {
            this.appearanceType = appearanceType;
        }
        #endregion

        #region Accessors
        private static ModuleAppearanceAttribute GetAttribute(Type moduleType)
        {
            // Not inherited: only an attribute declared on the module type itself counts, and an
            // attribute with a null type is skipped.
            foreach (object attribute in moduleType.GetCustomAttributes(typeof(ModuleAppearanceAttribute), false))
            {
                ModuleAppearanceAttribute moduleAppearanceAttribute = attribute as ModuleAppearanceAttribute;

                if (moduleAppearanceAttribute != null && moduleAppearanceAttribute.AppearanceType != null)
                {
                    return moduleAppearanceAttribute;
                }
            }

            return null;
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Gets the <see cref="IModuleAppearance"/> for a given module type.
        /// </summary>
        /// <param name="moduleType">The module type</param>
        /// <returns>Returns an IModuleAppearance instance corresponding to the given module type. This method never fails, and will always return an appearance,
        /// a <see cref="FallbackModuleAppearance"/> if no other appearance attribute could be found/used</returns>
        /// <exception cref="ArgumentNullException">if <paramref name="moduleType"/> is null</exception>
        public static IModuleAppearance GetAppearance(Type moduleType)
        {
            ArgumentValidation.CheckForNullReference(moduleType, "moduleType");

            // The fallback is created first so every failure path below still returns an
            // appearance.
            IModuleAppearance appearance = new FallbackModuleAppearance(moduleType);

            try
            {
                ModuleAppearanceAttribute moduleAppearanceAttribute = GetAttribute(moduleType);

                if (moduleAppearanceAttribute != null)
                {
                    // The appearance type needs a public parameterless constructor; a type that is
                    // not an IModuleAppearance gives null through the "as" cast and the fallback
                    // is kept.
                    IModuleAppearance instance = Activator.CreateInstance(moduleAppearanceAttribute.appearanceType) as IModuleAppearance;

                    if (instance != null)
                    {
                        appearance = instance;
                    }

                }
            }
            catch
            { }

            return appearance;
        }
        #endregion
    }
}
