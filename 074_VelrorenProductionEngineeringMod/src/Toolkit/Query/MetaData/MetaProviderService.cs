using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Service to locate and invoke the static methods on named Meta Provider assembly <see cref="IMetaProvider"/>
    /// </summary>
    [UsedByDog]
    [ExcludeFromCodeCoverage]
    public class MetaProviderService : IMetaProviderService
    {
      #region Singleton Access

      /// <summary>
      /// Created lazily with no locking; a subclass instance is never stored here.
      /// </summary>
      static MetaProviderService ms_MetaProviderService;
      /// <summary>
      /// Get the singleton instance of the Meta Provider Service
      /// </summary>
      public static MetaProviderService Instance
      {
        get
        {
          if (ms_MetaProviderService == null)
            ms_MetaProviderService = new MetaProviderService();
          return ms_MetaProviderService;
        }
      }
      #endregion // Singleton Access

      #region Constructor

      protected MetaProviderService()
      { }

      #endregion // Constructor

      #region Methods

      /// <summary>
      /// Directories are searched in the order added, and only after the entry assembly's folder
      /// and the current directory both fail.
      /// </summary>
      private List<string> m_HintDirectories = new List<string>();
      /// <summary>
      /// If we're unable to load providers by name, this could be useful, but it isn't
      /// really the right way to locate providers.  Providers should either already be loaded,
      /// or referenced by names (that we map to loaded assemblies).  If we are concerned
      /// about the way these could be used by malicious code, then we could make this a
      /// more configured solution, but for now, we'll leave it.
      /// </summary>
      /// <param name="hintDirectory"></param>
      public void AddDirectoryHint(string hintDirectory)
      {
        m_HintDirectories.Add(hintDirectory);
      } // public void AddDirectoryHint(string hintDirectory)

      public void RemoveDirectoryHint(string hintDirectory)
      {
        // Removes only the first matching entry, so a directory added twice needs two removals.
        m_HintDirectories.Remove(hintDirectory);
      } // public void RemoveDirectoryHint(string hintDirectory)
      
      protected T GetProviderFactory<T>(string assemblyOrFileName)
        where T : ICloneable, global::System.Runtime.Serialization.ISerializable
      {
        string assemblyFileName, assemblyName;
        Assembly entryAssembly = Assembly.GetEntryAssembly();
        Assembly providerAssembly = null;
        // The suffix test is case-sensitive, so "Provider.DLL" is treated as a plain name and
        // becomes "Provider.DLL.dll".
        if (assemblyOrFileName.EndsWith(".dll"))
        {
          // Strips the four characters of ".dll", e.g. "MetaProvider.dll" gives "MetaProvider".
          assemblyName = assemblyOrFileName.Substring(0, assemblyOrFileName.Length - 4);
          assemblyFileName = assemblyOrFileName;
        }
        else
        {
          assemblyName = assemblyOrFileName;
          assemblyFileName = assemblyOrFileName + ".dll";
        }
        // Only an IOException such as FileNotFoundException starts the file search; any other load
        // failure propagates to the caller.
        try { providerAssembly = Assembly.Load(assemblyName); }
        catch (IOException)
        {
          // don't bother making the assembly name become case sensitive to make it useful

          // but, give it an opportunity to find a relative directory based on the containing assembly
          if (null == entryAssembly)
            entryAssembly = this.GetType().Assembly;
          // GetEntryAssembly is null when called from unmanaged code, hence the fall back to this
          // class's assembly above.
          string fileName = Path.GetDirectoryName(entryAssembly.Location) + "\\" + assemblyFileName;
          if (File.Exists(fileName))
            providerAssembly = Assembly.LoadFrom(fileName);
          if (null == providerAssembly)
          {
            // try the current directory
            fileName = Environment.CurrentDirectory + "\\" + assemblyFileName;
            if (File.Exists(fileName))
              providerAssembly = Assembly.LoadFrom(fileName);
            else
            {
              foreach (string dir in m_HintDirectories)
              {
                // Adds a separator only when the hint lacks one, so "C:\a" and "C:\a\" both give
                // "C:\a\Name.dll".
                fileName = dir + (dir.EndsWith("\\") ? "" : "\\") + assemblyFileName;
                if (File.Exists(fileName))
                {
                  providerAssembly = Assembly.LoadFrom(fileName);
                  break;
                }
              }
            }
          }
        }

        if (null != providerAssembly)
          try
          {
            Type[] types = providerAssembly.GetTypes();
            foreach (Type foundType in types)
            {
              // Only the first type implementing IMetaProvider is consulted.
              if (typeof(IMetaProvider).IsAssignableFrom(foundType))
              {
                // Looks for a public static, parameterless method named after T, e.g.
                // GetMetaProviderFactory when T is MetaProviderFactory.
                MethodInfo method = foundType.GetMethod("Get" + typeof(T).Name, BindingFlags.Public | BindingFlags.Static, null, new Type[] { }, null);
                if (method != null)
                {
                  object returnObject = method.Invoke(null, new object[] { });
                  if (returnObject == null)
                  {
                    Console.WriteLine("{0}.Get{1} returned a null value", foundType.Name, typeof(T).Name);
                    // Skips to the next type instead of returning, so a later provider type can
                    // still supply the factory.
                    continue;
                  }
                  if (!(typeof(T).IsAssignableFrom(returnObject.GetType())))
                  {
                    Console.WriteLine("{0}.Get{1} returned an incompatible value type.  Should of have been of type {1} but was of type {2}.", foundType.Name, typeof(T).Name, returnObject.GetType().Name);
                    continue;
                  }
                  return (T)returnObject;
                }
                else
                  Console.WriteLine("{0} does not implement a public static method named Get{1}.", foundType.Name, typeof(T).Name);
                // Reached when the type has no such method; the search ends here instead of trying
                // further types.
                return default(T);
              } // if typeof(IMetaProvider).IsAssignableFrom(types[i])
            } // foreach      
          } // try
          catch (global::System.Reflection.ReflectionTypeLoadException rtle)
          {
            Console.WriteLine("Failed to enumerate types in " + assemblyOrFileName);
            // LoaderExceptions can hold null entries, hence the check before writing each one.
            foreach (Exception ex in rtle.LoaderExceptions)
            {
              if (ex != null)
                Console.WriteLine(ex.ToString());
            }
          }
        else
        {
          Console.WriteLine("Can't determine location for assembly {0}.", assemblyOrFileName);
        }
        // Every failure path gives default(T), which is null for a delegate, and is logged to the
        // console, not thrown.
        return default(T);
      } // protected T GetProviderFactory<T>(string assemblyOrFileName)

      #endregion // Methods

      #region IMetaProviderService Members

      public IMetaProvider GetProvider(string assemblyName)
      {
        // A null factory, from any load or lookup failure, is returned to the caller as a null
        // provider.
        MetaProviderFactory factory = GetProviderFactory<MetaProviderFactory>(assemblyName);
        if (factory != null)
          return factory();
        else
          return null;
      }

      #endregion
    }
}
