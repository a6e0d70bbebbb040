/*
 * Loads an assembly in the reflection-only context inside a separate AppDomain, so each load can
 * be thrown away by unloading that domain. The outer class owns the child domain and a proxy to
 * the nested AssemblyLoader. The loader is created inside the child domain and called across the
 * boundary, because it derives from MarshalByRefObject. LoadAssembly must run before the query
 * methods; it unloads any previous domain first, and Dispose or Unload tears the domain down. The
 * queries read assembly-level attribute data and type namespaces, and resolve dependencies from
 * the loaded file's folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Policy;


namespace NORVOTOR.Utilities
{
    //--------------------------------------------------------------------------
    public class AssemblyReflector : DisposableBase
    {
        /// <summary>
        /// Domain created by LoadAssembly and passed to AppDomain.Unload by Unload.
        /// </summary>
        private AppDomain ChildDomain;
        /// <summary>
        /// Proxy to the loader living in ChildDomain; null means no assembly is loaded for the
        /// query methods.
        /// </summary>
        private AssemblyLoader Loader;
        /// <summary>
        /// Optional callback that receives a message when a load fails. Only the constructor that
        /// takes it sets it, so the other constructors report failures nowhere.
        /// </summary>
        private Action<string> DiagnosticsHandler;
        //----------------------------------------------------------------------
        public AssemblyReflector()
        {
        }
        //----------------------------------------------------------------------
        public AssemblyReflector(Action<string> diagnosticsHandler)
        {
            DiagnosticsHandler = diagnosticsHandler;
        }
        //----------------------------------------------------------------------
        public AssemblyReflector(string assemblyPath)
        {
            // The path constructors load at once, and since DiagnosticsHandler is still null here,
            // load failures are not reported through it.
            LoadAssembly(assemblyPath);
        }
        //----------------------------------------------------------------------
        public AssemblyReflector(FileInfo assemblyLocation)
        {
            LoadAssembly(assemblyLocation);
        }
        //----------------------------------------------------------------------
        protected override void DisposeImpl()
        {
            // Disposing tears down the child domain along with the assembly loaded in it.
            Unload();
        }
        //----------------------------------------------------------------------
        public void LoadAssembly(string assemblyPath)
        {
            LoadAssembly(new FileInfo(assemblyPath));
        }
        //----------------------------------------------------------------------
        public void LoadAssembly(FileInfo assemblyLocation)
        {
            // Unloading first means a reload replaces the previous domain instead of adding
            // another one.
            Unload();
            // Only the containing folder is checked here. A missing file inside an existing folder
            // surfaces later, as a FileNotFoundException captured by the loader.
            if (String.IsNullOrEmpty(assemblyLocation.Directory.FullName))
            {
                throw new InvalidOperationException("Directory can't be null or empty.");
            }
            if (!Directory.Exists(assemblyLocation.Directory.FullName))
            {
                throw new InvalidOperationException("Directory not found " + assemblyLocation.Directory.FullName);
            }
            // The child domain gets the current domain's evidence and a copy of its setup
            // information, such as its application base.
            Evidence childEvidence = new Evidence(AppDomain.CurrentDomain.Evidence);
            AppDomainSetup domainSetup = AppDomain.CurrentDomain.SetupInformation;
            ChildDomain = AppDomain.CreateDomain("Reflection Domain", childEvidence, domainSetup);
            Type type = typeof(AssemblyLoader);
            if (null != type.Assembly)
            {
                // CreateInstanceFrom loads the assembly holding AssemblyLoader into the child by
                // path and constructs the loader there. Unwrap returns a proxy, so every later
                // Loader call runs inside the child domain.
                Loader = (AssemblyLoader)ChildDomain.CreateInstanceFrom(
                    type.Assembly.Location, type.FullName).Unwrap();
                Loader.LoadAssembly(assemblyLocation);
                // The loader captures BadImageFormatException and FileNotFoundException instead of
                // throwing them, so failure is detected here through AssemblyLoaded. The captured
                // message is reported, or generic text if nothing was captured.
                if (null != DiagnosticsHandler && !Loader.AssemblyLoaded)
                {
                    string error = Loader.AssemblyLoadException != null
                                ? Loader.AssemblyLoadException.Message
                                : "Failed to load assembly.";
                    DiagnosticsHandler.Invoke(error);
                }
            }
        }
        //----------------------------------------------------------------------
        public void Unload()
        {
            try
            {
                // Loader is cleared before unloading, so the query methods report "No assembly
                // loaded." even if AppDomain.Unload throws.
                Loader = null;
                if (ChildDomain != null)
                {
                    AppDomain.Unload(ChildDomain);
                }
            }
            catch (Exception ex)
            {
                // Unload failures go to ExceptionHandler.Handle instead of propagating, so
                // LoadAssembly and Dispose continue past them.
                ExceptionHandler.Handle(ex);
            }
        }
        //----------------------------------------------------------------------
        public object GetRawAttributeValue(string typeName)
        {
            // Queries need a prior LoadAssembly; the check is on the proxy, not on whether the
            // load succeeded.
            if (Loader == null) throw new InvalidOperationException("No assembly loaded.");
            return Loader.GetRawAttributeValue(typeName);
        }
        //----------------------------------------------------------------------
        public T GetAttributeValue<T>(string typeName)
        {
            // The result is default(T) when the attribute is absent, has no constructor arguments,
            // or its first argument is not a T. For example, asking for int when the first
            // argument is a string gives 0.
            object value = Loader.GetRawAttributeValue(typeName);
            T result = default(T);
            if (null != value && value is T)
            {
                result = (T)value;
            }
            return result;
        }
        //----------------------------------------------------------------------
        public string[] GetNamespaces()
        {
            if (Loader == null) throw new InvalidOperationException("No assembly loaded.");
            return Loader.GetNamespaces();
        }
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        internal class AssemblyLoader : MarshalByRefObject
        {
            /// <summary>
            /// Remembered so GetNamespaces can resolve dependencies from the same folder.
            /// </summary>
            FileInfo AssemblyLocation;
            /// <summary>
            /// Null when the load failed; AssemblyLoaded reports exactly that.
            /// </summary>
            Assembly LoadedAssembly;

            internal bool AssemblyLoaded
            {
                get { return null != LoadedAssembly; }
            }
            /// <summary>
            /// Set only for the two exception types caught in LoadAssembly.
            /// </summary>
            internal Exception AssemblyLoadException { get; private set; }

            //----------------------------------------------------------------------
            internal void LoadAssembly(FileInfo assemblyLocation)
            {
                try
                {
                    AssemblyLocation = assemblyLocation;
                    // A reflection-only load reads the metadata without allowing the assembly's
                    // code to run.
                    LoadedAssembly = Assembly.ReflectionOnlyLoadFrom(AssemblyLocation.FullName);
                }
                catch (BadImageFormatException ex)
                {
                    AssemblyLoadException = ex;
                }
                catch (FileNotFoundException ex)
                {
                    AssemblyLoadException = ex;
                }
            }
            //----------------------------------------------------------------------
            internal object GetRawAttributeValue(string typeName)
            {
                if (null != LoadedAssembly)
                {
                    // CustomAttributeData exposes attributes as raw constructor data, which is how
                    // attributes must be read in the reflection-only context.
                    var customAttributes = CustomAttributeData.GetCustomAttributes(LoadedAssembly);
                    // The match uses the simple name of the attribute type, without namespace, for
                    // example "AssemblyTitleAttribute". The first match wins.
                    CustomAttributeData attribute = customAttributes.FirstOrDefault(
                        (cad) => cad.Constructor.DeclaringType.Name == typeName);
                    if (null != attribute && attribute.ConstructorArguments.Count > 0)
                    {
                        // Only the first positional constructor argument is returned; named
                        // arguments are ignored.
                        return attribute.ConstructorArguments[0].Value;
                    }
                }
                return null;
            }
            //----------------------------------------------------------------------
            internal string[] GetNamespaces()
            {
                var namespaces = new System.Collections.Generic.List<string>();
                // In the reflection-only context, GetTypes needs referenced assemblies resolved
                // through ReflectionOnlyAssemblyResolve. The callback searches the inspected
                // file's folder first.
                ResolveEventHandler callback = (s, e) => OnReflectionOnlyResolve(e, AssemblyLocation.Directory);
                AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += callback;
                foreach (var type in LoadedAssembly.GetTypes())
                {
                    // Checking Contains keeps first-seen order and drops repeats. Types in the
                    // global namespace add a null entry.
                    if (!namespaces.Contains(type.Namespace))
                    {
                        namespaces.Add(type.Namespace);
                    }
                }
                // The handler is detached after enumeration, so it stays attached only for the
                // duration of this call.
                AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= callback;
                return namespaces.ToArray();
            }
            //----------------------------------------------------------------------
            private Assembly OnReflectionOnlyResolve(ResolveEventArgs args, DirectoryInfo directory)
            {
                // Ref: http://stackoverflow.com/questions/2289392/cannot-finding-dependent-assemblies-when-using-reflectiononlyload-method/3979410#3979410

                Assembly loadedAssembly = AppDomain.CurrentDomain.ReflectionOnlyGetAssemblies().FirstOrDefault(
                  asm => String.Equals(asm.FullName, args.Name, StringComparison.OrdinalIgnoreCase));
                // An assembly already in the reflection-only context with the same full name,
                // compared case-insensitively, is reused instead of being loaded again.
                if (null != loadedAssembly)
                {
                    return loadedAssembly;
                }
                AssemblyName assemblyName = new AssemblyName(args.Name);
                string dependentAssemblyFilename = Path.Combine(directory.FullName, assemblyName.Name + ".dll");
                if (File.Exists(dependentAssemblyFilename))
                {
                    return Assembly.ReflectionOnlyLoadFrom(dependentAssemblyFilename);
                }
                // As a last resort, the assembly is loaded by display name through the domain's
                // normal probing.
                return Assembly.ReflectionOnlyLoad(args.Name);
            }
        }
    }
}
