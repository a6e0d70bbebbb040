// Stand-in for the native simulation engine libraries (see EngineLibraries.cs in 025's assembly):
// the binding class through which 124's *NativeMethods call an engine library's exports, which
// exists nowhere. It binds them from the stand-in's libraries. Compiled into 124's assembly.
using System;
using PipesimCSLink;

namespace Velroren.Production.Simulation.Components
{
    internal class NativeMethodInvoker
    {
        private readonly string _library;

        public NativeMethodInvoker(string library)
        {
            _library = library;
        }

        /// <summary>
        /// The export as a delegate of the caller's type; NotSupportedException where the library
        /// can't be loaded or has no such export.
        /// </summary>
        public T GetMethod<T>(string entryPoint)
            where T : class
        {
            EngineLibraries.Load(_library);
            var method = EngineLibraries.Bind(typeof(T), _library, entryPoint) as T;
            if (method == null)
            {
                throw new NotSupportedException("Cannot find entry point: " + entryPoint + " in " + _library);
            }

            return method;
        }
    }
}
