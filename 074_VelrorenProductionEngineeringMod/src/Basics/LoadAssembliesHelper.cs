using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    /// <summary>
    /// Installs AssemblyResolve handlers that bind requests for the listed assemblies to one fixed
    /// version and public key token.
    /// </summary>
    public static class LoadAssembliesHelper
    {
        private static bool Initialized { get; set; }

        /// <summary>
        /// This method is called first to ensure that our strongly named assemblies are always loaded even in C# scripts.
        /// </summary>
        public static void RedirectAssemblies()
        {
            // Guards against registering duplicate handlers on repeat calls. The flag is not
            // synchronized.
            if (Initialized)
            {
                return;
            }
            
            RedirectAssembly("Avro", new Version(1, 7, 7, 0), "b1248d7eeb9d0814");
            RedirectAssembly("Microsoft.Owin", new Version(4, 0, 1, 0), "31bf3856ad364e35");
            RedirectAssembly("Microsoft.Practices.ServiceLocation", new Version(1, 3, 0, 0), "31bf3856ad364e35");
            RedirectAssembly("Newtonsoft.Json", new Version(13, 0, 0, 0), "30ad4fe6b2a6aeed");
            RedirectAssembly("Velroren.Ocean.Core", new Version(1, 0, 0, 0), "14ef4a483ef6a64b");
            RedirectAssembly("Velroren.Ocean.Geometry", new Version(1, 0, 0, 0), "14ef4a483ef6a64b");
            RedirectAssembly("Velroren.Ocean.Units", new Version(1, 0, 0, 0), "14ef4a483ef6a64b");
            RedirectAssembly("Velroren.Production.Engineering.Model.Infrastructure", new Version(1, 0, 0, 0), "14ef4a483ef6a64b");
            RedirectAssembly("Velroren.Production.Engineering.Model.StandardDomain", new Version(1, 0, 0, 0), "14ef4a483ef6a64b");
            RedirectAssembly("System", new Version(4, 0, 0, 0), "b77a5c561934e089");
            RedirectAssembly("System.Collections.Immutable", new Version(6, 0, 0, 0), "b03f5f7f11d50a3a");
            RedirectAssembly("System.Core", new Version(4, 0, 0, 0), "b77a5c561934e089");
            RedirectAssembly("System.Net.Http.Formatting", new Version(5, 2, 6, 0), "31bf3856ad364e35");
            RedirectAssembly("System.Runtime.CompilerServices.Unsafe", new Version(6, 0, 1, 0), "b03f5f7f11d50a3a");
            RedirectAssembly("System.Threading.Tasks.Extensions", new Version(4, 2, 0, 1), "cc7b13ffcd2ddd51");
            RedirectAssembly("System.Web", new Version(4, 0, 0, 0), "b03f5f7f11d50a3a");
            RedirectAssembly("System.Web.Http", new Version(5, 2, 6, 0), "31bf3856ad364e35");
            Initialized = true;
        }

        /// <summary>
        /// Whenever the CLR can't find the assembly grep this and return our strongly signed one
        /// </summary>
        private static void RedirectAssembly(string shortName, Version targetVersion, string publicKeyToken)
        {
            ResolveEventHandler handler = null;

            // The handler runs only when normal binding fails for some name. It returns null for
            // names it does not own, so other handlers can still try.
            handler = (sender, args) =>
            {
                // Use latest strong name & version when trying to load SDK assemblies
                var requestedAssembly = new AssemblyName(args.Name);
                if (requestedAssembly.Name != shortName)
                {
                    return null;
                }

                // Check if the assembly is already loaded
                var existingAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == requestedAssembly.Name);      
                if (existingAssembly != null)
                {
                    return existingAssembly;
                }

                requestedAssembly.Version = targetVersion;
                // The hex token is turned into bytes by parsing a dummy display name.
                requestedAssembly.SetPublicKeyToken(new AssemblyName("x, PublicKeyToken=" + publicKeyToken).GetPublicKeyToken());
                requestedAssembly.CultureInfo = CultureInfo.InvariantCulture;

                // Unsubscribes before Assembly.Load. Otherwise a failed load would re-enter this
                // handler and recurse. As a result, each name is redirected at most once per
                // AppDomain.
                AppDomain.CurrentDomain.AssemblyResolve -= handler;

                try
                {
                    // Try to load the assembly from the specified public key token and version. If the assembly doesn't have a strong name, no browsing would occur.  
                    Assembly loadedAssembly = Assembly.Load(requestedAssembly);
                    return loadedAssembly;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    throw;
                }
            };
            AppDomain.CurrentDomain.AssemblyResolve += handler;
        }
    }
}
