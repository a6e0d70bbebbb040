// Stand-in for the native simulation engine libraries (see EngineLibraries.cs): the Windows loader
// calls through which 025's NativeDllWrapper binds PipesimCLink.dll, over the stand-in's
// libraries. A library is found by its file name wherever it is asked for, and an entry point's
// address stands for the entry point itself, which GetDelegateForFunctionPointer binds.
using System;
using System.Collections.Generic;
using System.IO;

namespace PipesimCSLink
{
    public partial class NativeDllWrapper
    {
        private static readonly List<Tuple<string, string>> EntryPoints = new List<Tuple<string, string>>();

        private static readonly List<string> Modules = new List<string>();

        private static bool SetDllDirectory(string pathName)
        {
            return true;
        }

        private static IntPtr LoadLibrary(string dllname)
        {
            var name = Path.GetFileName(dllname);
            return EngineLibraries.Load(name) ? Handle(name) : IntPtr.Zero;
        }

        private static IntPtr GetModuleHandle(string moduleName)
        {
            return EngineLibraries.IsLoaded(moduleName) ? Handle(moduleName) : IntPtr.Zero;
        }

        private static bool FreeLibrary(IntPtr hModule)
        {
            var index = (int)hModule - 1;
            return index >= 0 && index < Modules.Count && EngineLibraries.Unload(Modules[index]);
        }

        private static IntPtr GetProcAddress(IntPtr hModule, string procName)
        {
            var index = (int)hModule - 1;
            if (index < 0 || index >= Modules.Count || !EngineLibraries.Exports(Modules[index], procName))
            {
                return IntPtr.Zero;
            }

            lock (EntryPoints)
            {
                EntryPoints.Add(Tuple.Create(Modules[index], procName));
                return (IntPtr)EntryPoints.Count;
            }
        }

        private static Delegate GetDelegateForFunctionPointer(IntPtr ptr, Type t)
        {
            Tuple<string, string> entryPoint;
            lock (EntryPoints)
            {
                entryPoint = EntryPoints[(int)ptr - 1];
            }

            return EngineLibraries.Bind(t, entryPoint.Item1, entryPoint.Item2);
        }

        private static IntPtr Handle(string name)
        {
            lock (Modules)
            {
                var index = Modules.FindIndex(module => string.Equals(module, name, StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                {
                    Modules.Add(name);
                    index = Modules.Count - 1;
                }

                return (IntPtr)(index + 1);
            }
        }
    }
}
