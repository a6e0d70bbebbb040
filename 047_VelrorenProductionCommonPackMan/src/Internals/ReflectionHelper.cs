namespace Velroren.Production.Common.PackMan.Internals {
    using Velroren.Production.Common.Diagnostics;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;


    /// <summary>
    /// Reads plug-in assemblies in the reflection-only context and builds metadata from their
    /// attributes, so no plug-in code runs.
    /// </summary>
    internal class ReflectionHelper {
        /// <summary>
        /// The lock is static, so ParseAssembly is serialized across every instance, not only
        /// within one.
        /// </summary>
        private static readonly Object _lockObject = new Object();

        /// <summary>
        /// Initializes a new instance of the <see cref="ReflectionHelper"/> class.
        /// </summary>
        /// <param name="wellKnownAssemblyInformationDictionary">The dictionary of assemblies that we'd like to use an specific versions of.</param>
        /// <param name="pluginAttributeTypes">The collection of plug-in attributes that we should look for.</param>
        /// <param name="requirePlugInAssemblyAttribute">If set to <see langword="true" /> assembly files must
        /// have plug-in assembly attributes to be considered for component and module parsing.</param>
        public ReflectionHelper(
            Dictionary<String, WellKnownAssemblyInformation> wellKnownAssemblyInformationDictionary,
            AttributeTypeInformationCollection pluginAttributeTypes,
            Boolean requirePlugInAssemblyAttribute) {

            if (wellKnownAssemblyInformationDictionary == null) {
                throw new ArgumentNullException("wellKnownAssemblyInformationDictionary");
            }

            // One delegate instance is kept so that the same handler can be both added to and
            // removed from the AppDomain event.
            this._resolveHandler = new ResolveEventHandler(this.ReflectionOnlyResolveEventHandler);

            this._wellKnownAssemblyInformationDictionary = wellKnownAssemblyInformationDictionary;
            this._pluginAttributeTypes = pluginAttributeTypes;
            this._requirePlugInAssemblyAttribute = requirePlugInAssemblyAttribute;
        }

        /// <summary>
        /// Checks the given path to see if it is a well-know assembly e.g. Velroren.Production.Common.PackMan
        /// or WindowsBase.
        /// </summary>
        /// <param name="assemblyUri">The assembly URI.</param>
        /// <returns><see langword="true" /> if the assembly URI is a well known assembly; <see langword="false" /> otherwise.</returns>
        private Boolean IsWellKnownAssembyFile(Uri assemblyUri) {
            // Matching is by file name without its extension against the dictionary keys. For
            // example, ".../WindowsBase.dll" matches the key "WindowsBase".
            var assemblyName = Path.GetFileNameWithoutExtension(assemblyUri.AbsolutePath);
            if (assemblyName == null) {
                return false;
            }

            return this._wellKnownAssemblyInformationDictionary.Any(wellKnownAssemblyInformation => assemblyName == wellKnownAssemblyInformation.Key);
        }

        /// <summary>
        /// Parses the assembly at the given assembly path in its own <see cref="AppDomain"/>.
        /// </summary>
        /// <param name="assemblyUri">The assembly path to evaluate.</param>
        /// <param name="status">The status to signal any errors on.</param>
        /// <returns>The assembly metadata discerned from the assembly.</returns>
        public AssemblyMetadata ParseAssembly(Uri assemblyUri, IStatus status) {
            if (assemblyUri == null) {
                throw new ArgumentNullException("assemblyUri");
            }

            if (status == null) {
                throw new ArgumentNullException("status");
            }

            AssemblyMetadata result = null;

            // Trick: Always serialize access to the reflection work.. this we can resolve assemblies against
            // members of this class: i.e. the _currentStatus and _currentlyParsingAssemblyUri.
            lock (ReflectionHelper._lockObject) {
                if (this.IsWellKnownAssembyFile(assemblyUri)) {
                    // Well-known assemblies are skipped and return null, the same result as an
                    // assembly that is not a plug-in.
                    return null;
                }

                using (IStatus parentStatus = status.EnterNestedRegion(assemblyUri.ToString(), PackMan.Resources.Resources.ReflectionHelper_ParseAssembly_Parsing_metadata_for_assembly___0__)) {
                    try {
                        this._currentlyParsingAssemblyUri = assemblyUri;
                        this._currentStatus = parentStatus;

                        // The handler is added just before loading and removed in the finally
                        // block, so it never outlives this parse, even when loading throws.
                        AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += this._resolveHandler;

                        var reflectionLoadedAssembly = Assembly.ReflectionOnlyLoadFrom(assemblyUri.ToString());

                        // When the assembly attribute is not required, the assembly counts as
                        // valid right away and assemblyPlugInAttributeData stays null.
                        Boolean foundValidAssemblyAttributes = !this._requirePlugInAssemblyAttribute;

                        CustomAttributeData assemblyPlugInAttributeData = null;

                        // If we are going to require Plug-In attributes on assemblies, make sure we found them
                        // before going any further...
                        if (this._requirePlugInAssemblyAttribute) {
                            var attributesData = CustomAttributeData.GetCustomAttributes(reflectionLoadedAssembly);

                            foreach (var attributeData in attributesData) {
                                var attributeType = this.GetAttributeType(attributeData);

                                // If this is a plug-in defined assembly attribute, mark that we've found it
                                // for this assembly...
                                if (this._pluginAttributeTypes.ContainsAssemblyAttributeType(attributeType)) {
                                    assemblyPlugInAttributeData = attributeData;
                                    parentStatus.SignalMessage(PackMan.Resources.Resources.ReflectionHelper_ParseAssembly_Located_PlugInAssemblyAttribute__Assembly_may_contain_a_Plug_In_module_);
                                    
                                    foundValidAssemblyAttributes = true;

                                    // Only the first matching plug-in assembly attribute is kept;
                                    // any others are ignored.
                                    break;
                                }
                            }
                        }

                        if (!foundValidAssemblyAttributes) {
                            parentStatus.SignalWarning(PackMan.Resources.Resources.ReflectionHelper_ParseAssembly_Assembly_has_no__required__Plug_In_assembly_attribute____it_is_not_a_Plug_In);
                            return null;
                        }

                        // Used an isolated status here since individual assembly problems shouldn't stop us
                        // from processing other assemblies.
                        using (IStatus isolatedStatus = parentStatus.EnterIsolatedRegion(PackMan.Resources.Resources.ReflectionHelper_ParseAssembly_Assembly_type_reflection, String.Empty)) {
                            // .. let's get the types of the assembly.
                            var allTypesInAssembly = this.GetAllTypesFromAssembly(reflectionLoadedAssembly, isolatedStatus);

                            if (allTypesInAssembly != null) {
                                // We found types, so we need to create some metadata for this assembly
                                // and catalog the components and modules that it implements.
                                result = this.GetAssemblyMetadataFromTypes(assemblyUri, reflectionLoadedAssembly, assemblyPlugInAttributeData, allTypesInAssembly, isolatedStatus);
                            }

                            if (isolatedStatus.HasErrors) {
                                parentStatus.SignalWarning(PackMan.Resources.Resources.ReflectionHelper_ParseAssembly_There_were_problems_performing_type_reflection__results_may_be_incomplete);
                            }
                        }
                    } catch (Exception ex) {
                        parentStatus.SignalException(ex);
                        parentStatus.SignalError(PackMan.Resources.Resources.ReflectionHelper_ParseAssembly_Unexpected_exception_during_assembly_processing_);

                        // Any failure during processing discards partial metadata, so the caller
                        // gets null and not an incomplete result.
                        result = null;
                    } finally {
                        AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= this._resolveHandler;

                        this._currentStatus = null;
                        this._currentlyParsingAssemblyUri = null;
                    }
                }
            } // lock (ReflectionHelper._lockObject)

            return result;
        }

        /// <summary>
        /// Gets the all types from an assembly based on the specified assembly file path.
        /// </summary>
        /// <param name="reflectionLoadedAssembly">The reflection-loaded assembly to iterate the types of.</param>
        /// <param name="status">The status to signal upon.</param>
        private Type[] GetAllTypesFromAssembly(Assembly reflectionLoadedAssembly, IStatus status) {
            status.SignalMessage(PackMan.Resources.Resources.ReflectionHelper_GetAllTypesFromAssembly_Enumerating_types_in_the_assembly___);

            Type[] allTypes = null;
            try {
                allTypes = reflectionLoadedAssembly.GetTypes();
            } catch (Exception ex) {
                var reflectionEx = ex as ReflectionTypeLoadException;
                if (reflectionEx != null) {
                    foreach (Exception loaderException in reflectionEx.LoaderExceptions) {
                        status.SignalException(loaderException);
                    }

                    status.SignalException(reflectionEx);
                    status.SignalWarning(PackMan.Resources.Resources.ReflectionHelper_GetAllTypesFromAssembly_Failed_to_retrieve_all_types_from_the_assembly_);

                    // When some types fail to load, the ones that did load are still used. Entries
                    // for types that failed are null, which is why the callers skip nulls.
                    allTypes = reflectionEx.Types;
                } else {
                    status.SignalException(ex);
                    // Any other exception leaves allTypes null, and ParseAssembly then produces no
                    // metadata.
                    status.SignalError(PackMan.Resources.Resources.ReflectionHelper_GetAllTypesFromAssembly_Could_not_load_assembly___0___, reflectionLoadedAssembly.FullName);
                }
            }

            return allTypes;
        }

        /// <summary>
        /// Gets the assembly metadata from the provided reflection-loaded types.
        /// </summary>
        /// <param name="assemblyUri">The assembly URI.</param>
        /// <param name="assembly">The reflection-loaded assembly.</param>
        /// <param name="assemblyPlugInAttributeData">The assembly-level Plug-In attribute that was found.</param>
        /// <param name="types">The types.</param>
        /// <param name="status">The status.</param>
        private AssemblyMetadata GetAssemblyMetadataFromTypes(
            Uri assemblyUri,
            Assembly assembly,
            CustomAttributeData assemblyPlugInAttributeData,
            Type[] types,
            IStatus status) {

            AssemblyMetadata assemblyMetadata = null;

            BoundAttributeTypeInformation assemblyPlugInBoundAttribute;
            if (assemblyPlugInAttributeData != null) {
                // The attribute's declaring type is looked up in the reflection-only context, so
                // it is compared by type and never constructed.
                assemblyPlugInBoundAttribute = this._pluginAttributeTypes.BindAssemblyAttributeType(assemblyPlugInAttributeData.Constructor.DeclaringType, assembly, assemblyPlugInAttributeData);
            } else {
                // This probably shouldn't be possible, given the state of the code right now.  We always expect assembly attributes to exist...
                assemblyPlugInBoundAttribute = new BoundAttributeTypeInformation(assembly, null, null);
            }

            // Metadata is created lazily with the first component or module found, so an assembly
            // with neither returns null.
            foreach (Type t in types) {
                if (t == null) {
                    continue;
                }

                BoundAttributeTypeInformation boundAttribute;
                Boolean pluginComponent = this.IsPlugInComponent(t, out boundAttribute, status);
                // A type marked as both component and module is catalogued only as a component;
                // the module check is skipped.
                Boolean pluginModule = !pluginComponent && this.IsPlugInModule(t, out boundAttribute, status);

                if (assemblyMetadata == null) {
                    // If its either a component or module we'll create a new file-level metadata object to catalog this type...
                    if (pluginComponent || pluginModule) {
                        assemblyMetadata = new AssemblyMetadata(assemblyUri, assemblyPlugInBoundAttribute, status);
                    }
                }

                if (pluginComponent) {
                    // Create a new catalog entry if needed...
                    var componentMetadata = new ComponentMetadata(assemblyMetadata, boundAttribute, status);

                    // Add this component to the assembly metadata so we'll catalog it...
                    assemblyMetadata.AddComponent(componentMetadata);

                    // Log the fact that we've located this named component metadata at this point...
                    status.SignalMessage(PackMan.Resources.Resources.ReflectionHelper_GetAssemblyMetadataFromTypes_Found_Plug_In_component_class__0_, t.FullName);
                } else if (pluginModule) {
                    // Create a new catalog entry if needed...
                    var moduleMetadata = new ModuleMetadata(assemblyMetadata, boundAttribute, status);

                    // Add this module to the assembly metadata so we'll catalog it...
                    assemblyMetadata.AddModule(moduleMetadata);

                    // Log the fact that we've located this named module metadata at this point...
                    status.SignalMessage(PackMan.Resources.Resources.ReflectionHelper_GetAssemblyMetadataFromTypes_Found_Plug_In_module_class__0_, t.FullName);
                }
            }

            return assemblyMetadata;
        }

        /// <summary>
        /// Checks to determine if the specific type representes a plug-in module.  If it does, the attribute information that
        /// we've located describing the module is also returned.
        /// </summary>
        /// <param name="t">The type to evaluate.</param>
        /// <param name="attributeInformation">The attribute information that was located if this is a plug in module.</param>
        /// <param name="status">The status to signal to if errors are encountered.</param>
        /// <returns>True if the type is a plug-in module type.</returns>
        private Boolean IsPlugInModule(Type t, out BoundAttributeTypeInformation attributeInformation, IStatus status) {
            attributeInformation = null;

            // We can only consider classes to be modules.
            if (!t.IsClass) {
                return false;
            }

            // Locate the attributes of this type to see if they contain a module Plug In Attribute.
            var attributesData = CustomAttributeData.GetCustomAttributes(t);

            // The first attribute that binds wins; later attributes on the same type are not
            // examined.
            foreach (var attributeData in attributesData) {
                var attributeType = this.GetAttributeType(attributeData);

                // If this is a plug-in defined module attribute, mark that we've found it
                // for this type...
                attributeInformation = this._pluginAttributeTypes.BindModuleAttributeType(attributeType, t, attributeData);

                if (attributeInformation != null) {
                    status.SignalMessage(PackMan.Resources.Resources.ReflectionHelper_IsPlugInModule_Class__0__has_a_Plug_In_Module_Attribute__1_, t.FullName, attributeInformation.AttributeInformation.AttributeTypeName);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks to determine if the specific type representes a plug-in component.  If it does, the attribute information that
        /// we've located describing the component is also returned.
        /// </summary>
        /// <param name="t">The type to evaluate.</param>
        /// <param name="attributeInformation">The attribute information that was located if this is a plug in component.</param>
        /// <param name="status">The status to signal to if errors are encountered.</param>
        /// <returns>True if the type is a plug-in component type.</returns>
        private Boolean IsPlugInComponent(Type t, out BoundAttributeTypeInformation attributeInformation, IStatus status) {
            attributeInformation = null;

            // We can only consider classes to be components.
            if (!t.IsClass) {
                return false;
            }

            // Locate the attributes of this type to see if they contain a component Plug In Attribute.
            var attributesData = CustomAttributeData.GetCustomAttributes(t);

            foreach (var attributeData in attributesData) {
                var attributeType = this.GetAttributeType(attributeData);

                // If this is a plug-in defined component attribute, mark that we've found it
                // for this type...
                attributeInformation = this._pluginAttributeTypes.BindComponentAttributeType(attributeType, t, attributeData);

                if (attributeInformation != null) {
                    status.SignalMessage(PackMan.Resources.Resources.ReflectionHelper_IsPlugInComponent_Class__0__has_a_Plug_In_Component_Attribute__1_, t.FullName, attributeInformation.AttributeInformation.AttributeTypeName);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the attribute type declaring type from a reflection only loaded custom attribute data object.
        /// </summary>
        /// <param name="attributeData">The attribute data.</param>
        /// <returns>The declaring type of the attribute.</returns>
        private Type GetAttributeType(CustomAttributeData attributeData) {
            // Reflection-only types cannot be instantiated. The attribute's type is therefore
            // taken from its constructor instead of creating the attribute.
            return attributeData.Constructor.DeclaringType;
        }

        #region Reflection resolution

        /// <summary>
        /// Handles the resolution of an assembly when in the reflected-only context.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="args">The resolution arguments.</param>
        /// <returns>
        /// The resolving assembly or <see langword="null"/> if it cannot be found.
        /// </returns>
        private Assembly ReflectionOnlyResolveEventHandler(Object sender, ResolveEventArgs args) {
            // Do not allow nested assembly resolves.
            if (this._insideResolveHandler) {
                return null;
            }

            try {
                this._insideResolveHandler = true;

                AssemblyName assemblyName = new AssemblyName(args.Name);

                WellKnownAssemblyInformation wellKnownAssemblyInformation;
                if (this._wellKnownAssemblyInformationDictionary.TryGetValue(assemblyName.Name, out wellKnownAssemblyInformation)) {
                    // A well-known assembly that fails the version policy is refused outright, and
                    // the fallbacks below are not tried.
                    if (wellKnownAssemblyInformation.ShouldLoadAssemblyBasedOnPolicy(assemblyName.Version)) {
                        this._currentStatus.SignalMessage(PackMan.Resources.Resources.ReflectionHelper_ReflectionOnlyResolveEventHandler_Using_well_known_assembly_for_reference___0_, assemblyName.Name);
                        // The reference is redirected to the well-known assembly's own CodeBase,
                        // whatever version was requested.
                        return Assembly.ReflectionOnlyLoadFrom(wellKnownAssemblyInformation.Assembly.CodeBase);
                    } else {
                        this._currentStatus.SignalWarning(PackMan.Resources.Resources.ReflectionHelper_ReflectionOnlyResolveEventHandler_Assembly_for_reference___0__does_not_match_version_policy, assemblyName.Name);
                        return null;
                    }
                }

                // Because we know we've already been through the main Plug-In probe directories,
                // and also the Well Known Assemblies above, 
                // we know that if we are being called here, we have an assembly with missing dependencies.  The
                // best thing we can do for now is to try to load the referenced assembly as raw IL from the location
                // where the current assembly is running from:

                String dependentElementName = assemblyName.Name + ".dll";
                Uri dependentElementUri = new Uri(this._currentlyParsingAssemblyUri, dependentElementName);

                // The existence check applies only to file URIs; other schemes are always
                // attempted, and a failure is caught below.
                if (!dependentElementUri.IsFile || File.Exists(dependentElementUri.LocalPath)) {
                    try {
                        // Make sure we have an actual file that points to valid IL.
                        return Assembly.ReflectionOnlyLoadFrom(dependentElementUri.ToString());
                    } catch (Exception) {
                        // The assembly couldn't be loaded
                        this._currentStatus.SignalWarning(PackMan.Resources.Resources.ReflectionHelper_ReflectionOnlyResolveEventHandler_Could_not_load_assembly_from__0_, dependentElementUri);
                    }
                }

                // Try the default behavior: we know this will likely fail
                return Assembly.ReflectionOnlyLoad(args.Name);
            } finally {
                // The flag is reset in finally, so a throwing load does not block every later
                // resolve.
                this._insideResolveHandler = false;
            }
        }

        #endregion

        private readonly ResolveEventHandler _resolveHandler;
        private readonly AttributeTypeInformationCollection _pluginAttributeTypes;
        private readonly Boolean _requirePlugInAssemblyAttribute;
        private Uri _currentlyParsingAssemblyUri;
        private IStatus _currentStatus;
        private Boolean _insideResolveHandler;
        private readonly Dictionary<String, WellKnownAssemblyInformation> _wellKnownAssemblyInformationDictionary;
    }
}
