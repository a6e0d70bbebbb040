using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// A lazy, serializeable reference to a module type. 
    /// </summary>
    /// <remarks>
    /// <para>
    /// References allow inter-module dependencies to be checked before any modules have been
    /// loaded into memory. This way the dependency checker can be certain that it has a complete
    /// list of modules and dependencies to work with.
    /// </para>
    /// </remarks>
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1036:OverrideMethodsOnComparableTypes", Justification = "Backward compatibility")]
    public sealed class ModuleReference : IXmlSerializable
    {
        /// <summary>
        /// Protection from reckless use of code paths outside of CoreSystem...AddModules()
        /// </summary>
        internal static readonly BooleanSwitch traceCoreSwitch = new BooleanSwitch("traceOceanCore", "Trace Ocean Core", "0");

        /// <summary>
        /// Null until resolved when the reference was built from a type name. Once set, the public
        /// properties read from the Type instead of the parsed string fields.
        /// </summary>
        private Type moduleType;

        /// <summary>
        /// All module dependencies and their transitive closure.
        /// Initialized only by ResolveType().
        /// </summary>
        private Type[] moduleTypeAndDependencies;

        /// <summary>
        /// Generally, a type string is usable and this is handy.  But sometimes
        /// assemblies cannot be found or resolved with the installed version or
        /// with the currently loaded assemblies.  In such a case, these try to
        /// carry forward a modicum of data about the assembly to aid in failure
        /// messages.
        /// </summary>
        private AssemblyName moduleAssemblyName;
        private string simpleName;
        private string assemblyQualifiedTypeName;
        private string lastKnownFullPath;
        private string codeBase;

        /// <summary>
        /// Leaves every field unset; ReadXml fills them through Initialize.
        /// </summary>
        private ModuleReference()
            : base()
        {
        }

        /// <param name="assemblyQualifiedTypeName">Same as System.Type.GetType() param. 
        /// Type name with the assembly name and version everything needed to construct a Type in a non-string way.</param>
        /// <remarks>This should be a type name with lots of useful type information (e.g. version and 
        /// PublicKeyToken) baked in because there may be alternate module versions to locate.</remarks>
        public ModuleReference(string assemblyQualifiedTypeName)
        {
            ArgumentValidation.CheckForEmptyString(assemblyQualifiedTypeName, "assemblyQualifiedTypeName");
            Initialize(assemblyQualifiedTypeName);
        }

        /// <summary>
        /// Do all of the setup work 
        /// - that c'tors should not replicate
        /// - that shouldn't depend on the Type existing in the current AppDomain.
        /// </summary>
        /// <param name="assemblyQualifiedTypeName"></param>
        private void Initialize(string assemblyQualifiedTypeName)
        {
            this.assemblyQualifiedTypeName = assemblyQualifiedTypeName;
            // A comma preceded by a backslash belongs to the type name. A result of zero or less
            // rejects both a missing comma and a leading one.
            int comma = FindComma(assemblyQualifiedTypeName);
            if (comma <= 0)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                                                          Resources.ErrorInvalidTypeNameFormat0,
                                                          assemblyQualifiedTypeName));
            }

            // making the assumption that if the assemblyQualifiedName is bogus 
            // we can still key on the the string before the comma.
            simpleName = assemblyQualifiedTypeName.Substring(0, comma);

            // Example: "N.A\,B, Lib" gives simpleName "N.A\,B" and assembly name "Lib".
            comma++;
            string name = assemblyQualifiedTypeName.Substring(comma, assemblyQualifiedTypeName.Length - comma).Trim();
            // A comma in the very last position leaves no assembly name and throws here.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                                                          Resources.ErrorInvalidTypeNameFormat0, 
                                                          assemblyQualifiedTypeName));
            }

            moduleAssemblyName = new AssemblyName(name);
        }

        /// <param name="type">The type from which to construct the module reference.</param>
        public ModuleReference(Type type)
        {
            ArgumentValidation.CheckForNullReference(type, "type");
            moduleType = type;

            // A hint path is stored only when the assembly has a code base.
            if (!String.IsNullOrEmpty(type.Assembly.CodeBase))
            {
                LastKnownFullPath = Internal.Util.CodeBaseToLocation(type.Assembly.CodeBase);
            }

            Initialize(type.AssemblyQualifiedName);            
        }

        /// <summary>
        /// Gets the module or null if the module can't be loaded.
        /// </summary>        
        public Type ModuleType
        {
            get { return moduleType; }
        }

        /// <summary>
        /// Type name with the assembly name and version everything needed to construct a Type in a non-string way.
        /// </summary>
        public string AssemblyQualifiedTypeName
        {
            get { return ((null == moduleType) ? assemblyQualifiedTypeName : moduleType.AssemblyQualifiedName); }
        }

        /// <summary>
        /// "Namespace.TypeName"
        /// </summary>
        public string SimpleName
        {
            get { return ((null == moduleType) ? simpleName : moduleType.FullName); }
        }

        /// <summary>
        /// Assembly name with Version, etc.
        /// </summary>
        public AssemblyName ModuleAssemblyName
        {
            get { return ((null == moduleType) ? moduleAssemblyName : moduleType.Assembly.GetName()); }
        }

        /// <summary>
        /// Given the assembly qualified type name attempt to do Type.GetType().
        /// If it's not already stored locally, we'll then look for dependencies and cache the results.
        /// </summary>
        /// <returns>the Type</returns>
        public Type ResolveType()
        {
            // Element 0 is always the module type itself.
            return ResolveTypeGetDependencies()[0];
        }

        /// <summary>
        /// Given the assembly qualified type name attempt to do Type.GetType().
        /// If it's not already stored locally, we'll then look for dependencies and cache the results.
        /// </summary>
        /// <returns>the Type, may be null</returns>
        public Type TryResolveType()
        {
            // Only ModuleException is swallowed. ModuleType can already be set when this returns
            // null, if the type loaded but a dependency did not.
            Type result = null;
            try
            {
                ResolveTypeGetDependencies();
                result = moduleType;
            }
            catch (ModuleException)
            {
            }
            return result;
        }

        /// <summary>
        /// Given the assembly qualified type name attempt to do Type.GetType().
        /// If it's not already stored locally, we'll then look for dependencies and cache the results.
        /// </summary>
        /// <returns>the Dependencies and Type where Dependencies[0] is the Type's Type (yes, the module references its type's type)</returns>
        public Type[] ResolveTypeGetDependencies()
        {
            if (null == moduleType)
            {
                moduleType = GetTypeFromAssemblyQualifiedTypeName(this);
            }

            // The array is cached only after every dependency has resolved, so a failed call is
            // retried in full next time.
            if (null == moduleTypeAndDependencies)
            {
                ModuleAttribute.CheckModuleClass(moduleType);

                List<Type> localDependencies = new List<Type>();
                CollectDependencies(moduleType, ref localDependencies);

                moduleTypeAndDependencies = localDependencies.ToArray();                                
            }

            return moduleTypeAndDependencies;
        }

        public int CompareTo(ModuleReference other)
        {
            if (Equals(other))
            {
                return 0;
            }

            // References to different assemblies return int.MaxValue. References to the same
            // assembly compare by version.
            if (!ModuleAssemblyName.Name.Equals(other.ModuleAssemblyName.Name))
            {
                return int.MaxValue;
            }

            return ModuleAssemblyName.Version.CompareTo(other.ModuleAssemblyName.Version);
        }

        private int FindComma(string assemblyQualifiedTypeName)
        {
            int comma = assemblyQualifiedTypeName.IndexOf(',');
            // The loop stops at a comma in the last position, which Initialize then rejects.
            while ((comma > 0) 
                && (comma < assemblyQualifiedTypeName.Length - 1)
                && (assemblyQualifiedTypeName[comma - 1] == '\\'))
            {
                comma = assemblyQualifiedTypeName.IndexOf(',', comma + 1);
            }
            
            return comma;
        }

        internal string LastKnownFullPath
        {
            get
            {
                string result;
                // A code base from the assembly name takes precedence over the stored hint path.
                if (!string.IsNullOrEmpty(CurrentCodeBase))
                {
                    result = CurrentCodeBase;
                }
                else
                {
                    result = lastKnownFullPath;
                }
                return result;
            }
            // The hint path is stored lower-cased.
            set { lastKnownFullPath = value.ToLower(); }
        }

        /// <summary>
        /// Collects a distinct list of types starting with the parentType followed by the
        /// parent's dependencies.  If a Type isn't found the resulting ModuleException is
        /// forwarded to the client.
        /// </summary>
        /// <param name="parentType"></param>
        /// <param name="dependenciesSoFar"></param>
        private void CollectDependencies(Type parentType, ref List<Type> dependenciesSoFar)
        {
            // Skipping types already listed ends cycles and keeps the list distinct. Example: if A
            // depends on B and C, and B depends on C, the list is A, B, C.
            if (dependenciesSoFar.Contains(parentType))
            {
                return;
            }

            // The stack walk runs only when the traceOceanCore switch is on, and the switch is off
            // by default.
            Trace.Assert(!traceCoreSwitch.Enabled || IsCalledByCoreSystemAddModules(), "Velroren.Ocean.Core.ModuleReference.ResolveType() called outside of CoreSystem...AddModules().");
            dependenciesSoFar.Add(parentType);

            ModuleReferenceCollection deps = GetDependentModulesOfModuleType(parentType);
            foreach (ModuleReference dependentModuleRef in deps)
            {              
                CollectDependencies(GetTypeFromAssemblyQualifiedTypeName(dependentModuleRef), ref dependenciesSoFar);
            }
        }

        private ModuleReferenceCollection GetDependentModulesOfModuleType(Type parentType)
        {
            try
            {
                return ModuleDependencyAttribute.GetDependentModules(parentType);
            }
            catch (TypeLoadException te)
            {
                throw CreateModuleException(te, this);
            }
            catch (FileNotFoundException fnfe)
            {
                throw CreateModuleException(fnfe, this);
            }
            catch (FileLoadException fle)
            {
                throw CreateModuleException(fle, this);
            }
        }

        private Type GetTypeFromAssemblyQualifiedTypeName(ModuleReference moduleRef)
        {
            try
            {
                return Type.GetType(moduleRef.AssemblyQualifiedTypeName, true);
            }
            catch (TypeLoadException te)
            {
                throw CreateModuleException(te, moduleRef);
            }
            catch (FileNotFoundException fnfe)
            {
                throw CreateModuleException(fnfe, moduleRef);
            }
            catch (FileLoadException fle)
            {
                throw CreateModuleException(fle, moduleRef);
            }
        }

        private ModuleException CreateModuleException(Exception e, ModuleReference moduleRef)
        {
            string eMsg = string.Format(CultureInfo.InvariantCulture, Resources.ExceptionModule0NotFound, moduleRef.SimpleName);
            // This uses the overloaded != operator, so it tests value equality. When the failing
            // reference is a dependency, the message also names the module that depends on it.
            if (this != moduleRef) 
            {
                eMsg += " "; 
                eMsg += string.Format(
                    CultureInfo.InvariantCulture, 
                    Resources.ExceptionModule0DependsModule1, 
                    SimpleName, 
                    moduleRef.SimpleName);
            }
            return new ModuleException(eMsg, e);
        }

        private string CurrentCodeBase
        {
            get
            {
                if (string.IsNullOrEmpty(codeBase))
                {
                    // Only a non-empty code base is cached, so an empty one is looked up again on
                    // every call.
                    codeBase = ModuleAssemblyName.CodeBase;                    
                    if (!string.IsNullOrEmpty(codeBase))
                    {
                        codeBase = Internal.Util.CodeBaseToLocation(codeBase.ToLowerInvariant());
                    }
                }
                return codeBase;
            }
        }

        /// <inheritdoc/>
        public static bool operator !=(ModuleReference left, ModuleReference right)
        {
            return !Equals(left, right);
        }

        /// <inheritdoc/>
        public static bool operator ==(ModuleReference left, ModuleReference right)
        {
            return Equals(left, right);
        }

        public override string ToString()
        {
            return AssemblyQualifiedTypeName;
        }

        #region operator ==
        /// <summary>
        /// Reference Comparitor, is type name == OR version == 
        /// </summary>
        /// <param name="obj">Derived ModuleReference to compare.</param>
        /// <returns>True iff the passed ModuleReference is "equal" to this.</returns>
        public override bool Equals(object obj)
        {
            // Objects of a different type are never equal. The operators go through static Equals,
            // which handles null before reaching here.
            if (null == obj || GetType() != obj.GetType())
            {
                return false;
            }

            return Equals((ModuleReference)obj);
        }

        private bool Equals(ModuleReference other)
        {
            // Two resolved references are equal only when their types are equal.
            if ((null != ModuleType) && (null != other.ModuleType))
            {
                return ModuleType.Equals(other.ModuleType);
            }

            // Check if the AssemblyNames reference the same module, this check tests not
            // only name but also other fields.
            bool result = AssemblyName.ReferenceMatchesDefinition(ModuleAssemblyName, other.ModuleAssemblyName);

            // Otherwise the assemblies must match, the simple names must be equal, and each
            // unresolved side must load with Type.GetType.
            if (result)
            {
                result = CanBeResolvedToSameType(other);
            }
            return result;
        }

        /// <summary>
        /// AssemblyNames can describe the same (version of) an assembly in many different ways.  Since it's 
        /// very hard to determine whether two AssemblyNames could resolve the same type at runtime, if 
        /// the assembly and versions match, attempt to resolve the type in the current context using
        /// Type.GetType().  Yes, this is expensive but it is likely the best we can do.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        private bool CanBeResolvedToSameType(ModuleReference other)
        {
            if (SimpleName.Equals(other.SimpleName))
            {
                try
                {
                    if (ModuleType == null)
                    {
                        Type.GetType(AssemblyQualifiedTypeName, true);
                    }
                    if (other.ModuleType == null)
                    {
                        Type.GetType(other.AssemblyQualifiedTypeName, true);
                    }
                    // Any load failure makes the references unequal instead of throwing.
                    return true;
                }
                catch (Exception)
                {
                    // We don't want module manager's call to AddModules() to throw just because we couldn't find a module
                }
            }
            return false;
        }
        #endregion

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The hash uses SimpleName, which equal references share, since both Equals paths
            // require the same name.
            return SimpleName.GetHashCode();
        }

        #region IXmlSerializable Members

        internal static bool IsCalledByCoreSystemAddModules()
        {
            // Skips this method and its caller, then matches any method named AddModules declared
            // on CoreSystem.
            StackTrace trace = new StackTrace(2);
            StackFrame[] stackFrames = trace.GetFrames();
            foreach (StackFrame frame in stackFrames)
            {
                MethodBase mb = frame.GetMethod();
                if (mb.Name == "AddModules" && mb.DeclaringType == typeof(CoreSystem))
                {
                    return true;
                }
            }
            return false;
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Reads the assembly-qualified type name from the TypeName attribute, then an optional
            // HintPath child element.
            reader.MoveToAttribute("TypeName"); // could be named something else
            string content = reader.ReadContentAsString();
            Initialize(content);
            
            if (XmlNodeType.Element == reader.MoveToContent())
            {
                if (reader.ReadToDescendant("HintPath"))
                {
                    LastKnownFullPath = reader.ReadElementString("HintPath");
                }
            }
            // This final Read moves past the current node so the reader continues after this
            // element.
            reader.Read();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Writes the parsed string even after resolution. HintPath is written only when
            // LastKnownFullPath has a value, which may be the current code base rather than the
            // stored hint.
            writer.WriteAttributeString("TypeName", assemblyQualifiedTypeName);

            if (!string.IsNullOrEmpty(LastKnownFullPath))
            {
                writer.WriteElementString("HintPath", LastKnownFullPath);
            }
        }

        #endregion
    }
}
