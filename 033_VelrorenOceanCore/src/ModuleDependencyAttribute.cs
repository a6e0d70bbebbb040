using System;
using System.Reflection;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// This attribute is used for listing Modules <em>directly</em> dependent on the attributed Module
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ModuleDependencyAttribute : Attribute
    {
        #region Fields
        private readonly string dependentModuleTypeName;
        private readonly Type dependentModuleType;
        #endregion

        #region Constructors

        /// <summary>
        /// Instantiate an instance of the ModuleDependecyAttribute
        /// </summary>
        private ModuleDependencyAttribute()
        {
            // The name is never null: a null argument to either public constructor leaves it
            // empty.
            dependentModuleTypeName = String.Empty;
        }

        /// <summary>
        /// Instantiate an instance of the ModuleDependecyAttribute
        /// </summary>
        /// <param name="dependentModuleTypeName">The type name of the module directly dependent upon the decorated Module.</param>
        public ModuleDependencyAttribute(string dependentModuleTypeName)
            : this()
        {
            if (dependentModuleTypeName != null)
            {
                this.dependentModuleTypeName = dependentModuleTypeName;
            }
        }

        /// <summary>
        /// Instantiate an instance of the ModuleDependecyAttribute
        /// </summary>
        /// <param name="dependentModuleType">The type (assumed to have it's AssemblyQualifiedName property set) of the dependent module</param>
        public ModuleDependencyAttribute(Type dependentModuleType)
            : this()
        {
            if (dependentModuleType != null)
            {
                this.dependentModuleTypeName = dependentModuleType.AssemblyQualifiedName;
                // The type is kept only when built from a Type; the string form leaves
                // DependentModuleType null.
                this.dependentModuleType = dependentModuleType;
            }
        }
        #endregion

        #region Accessors
        /// <summary>
        /// The type name of the module directly dependent upon the decorated Module.
        /// </summary>
        /// <value>Returns the type name of the module directly dependent upon the decorated Module.</value>
        public string DependentModuleTypeName
        {
            get
            {
                return dependentModuleTypeName;
            }
        }

        /// <summary>
        /// Returns the type of the module directly dependent upon the decorated Module.
        /// </summary>
        /// <value>
        /// Returns null if the attribute was created from a type name.
        /// </value>
        public Type DependentModuleType { get { return dependentModuleType; } }
        #endregion

        #region Static Methods
        /// <summary>
        /// Method for getting the collection of ModuleReferences for a given moduleType.
        /// </summary>
        /// <param name="moduleType">The type of the module we need dependencies for</param>
        /// <returns>
        /// A collection of dependent ModuleReferences
        /// </returns>
        public static ModuleReferenceCollection GetDependentModules(MemberInfo moduleType)
        {
            ArgumentValidation.CheckForNullReference(moduleType, "moduleType");

            ModuleReferenceCollection returnVal = new ModuleReferenceCollection();
            // CustomAttributeData reads the attribute arguments without running the attribute
            // constructors.
            System.Collections.Generic.IList<CustomAttributeData> attributes = CustomAttributeData.GetCustomAttributes(moduleType);

            foreach (CustomAttributeData cad in attributes)
            {
                // Exact type match; each argument is examined by its declared type, so a string
                // and a Type constructor both work.
                if (cad.Constructor.DeclaringType == typeof(ModuleDependencyAttribute))
                {
                    foreach (CustomAttributeTypedArgument cata in cad.ConstructorArguments)
                    {
                        if (cata.ArgumentType == typeof(string))
                        {
                            string moduleTypeName = (string)cata.Value;

                            // Null or empty names are dropped rather than turned into references.
                            if (!String.IsNullOrEmpty(moduleTypeName))
                            {
                                returnVal.Add(new ModuleReference(moduleTypeName));
                            }
                        }

                        if (cata.ArgumentType == typeof(Type))
                        {
                            Type dependentType = (Type)cata.Value;

                            if (dependentType != null)
                            {
                                returnVal.Add(new ModuleReference(dependentType));
                            }
                        }
                    }
                }
            }
            return returnVal;
        }
        #endregion
    }
}
