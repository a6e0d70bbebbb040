// Stand-in for the native simulation engine libraries, which can't be had: PipesimCLink.dll, which
// 025 (PsLink and its components) binds, and completion.dll, blackman15.dll, fluidman.dll, BJAQ.DLL
// and ETC.DLL, which 124's *NativeMethods bind. Only the entry points 025 and 124 call. It does not
// compute: every entry point whose result the engine would have to work out (flashes, inflow and
// skin, pipes, chokes, pumps, compositions, streams) reports that the engine is absent, through
// the engine's error callback and a NotSupportedException. What holds no calculation runs: the
// record initializers give records of blank fields, settings and logging switches are taken, the
// error callback is kept, and the black-oil manager keeps the fluids its callers give it
// (BlackOilManager.cs). Compiled into 025's assembly; NativeDllWrapper.Loader.cs and
// NativeMethodInvoker.cs join it to the callers in place of the Windows loader.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    internal static partial class EngineLibraries
    {
        /// <summary>An entry point's work on its arguments (by-ref ones are copied back); its result.</summary>
        private delegate object Entry(object[] args);

        private const int ErrorSeverity = 5;

        private static readonly Dictionary<string, Dictionary<string, Entry>> Libraries =
            new Dictionary<string, Dictionary<string, Entry>>(StringComparer.OrdinalIgnoreCase)
            {
                { "PipesimCLink.dll", PipesimCLink() },
                { "completion.dll", Completion() },
                { "blackman15.dll", BlackOilManager() },
                { "fluidman.dll", FluidMan() },
                { "BJAQ.DLL", Library(new[] { "c_eman_set_callback_force", "bjaq_logger_start_c", "bjaq_logger_end_c" }) },
                { "ETC.DLL", Library(new[] { "etc_setup_c" }) }
            };

        private static readonly Dictionary<Tuple<Type, string, string>, Delegate> Bound = new Dictionary<Tuple<Type, string, string>, Delegate>();

        private static readonly HashSet<string> Loaded = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The error callback the link registered (psimc_set_callback "NoteOfErrorMessage").</summary>
        private static Delegate _errorCallback;

        internal static bool Load(string library)
        {
            lock (Loaded)
            {
                if (!Libraries.ContainsKey(library))
                {
                    return false;
                }

                Loaded.Add(library);
                return true;
            }
        }

        internal static bool IsLoaded(string library)
        {
            lock (Loaded)
            {
                return Loaded.Contains(library);
            }
        }

        /// <summary>False once the library is no longer loaded, as a last FreeLibrary.</summary>
        internal static bool Unload(string library)
        {
            lock (Loaded)
            {
                Loaded.Remove(library);
                return false;
            }
        }

        internal static bool Exports(string library, string entryPoint)
        {
            return IsLoaded(library) && Libraries[library].ContainsKey(entryPoint);
        }

        /// <summary>
        /// The entry point as a delegate of the caller's type, or null where the library doesn't
        /// export it.
        /// </summary>
        internal static Delegate Bind(Type delegateType, string library, string entryPoint)
        {
            if (!Exports(library, entryPoint))
            {
                return null;
            }

            var key = Tuple.Create(delegateType, library.ToUpperInvariant(), entryPoint);
            lock (Bound)
            {
                if (!Bound.TryGetValue(key, out var method))
                {
                    Bound[key] = method = Compile(delegateType, Libraries[library][entryPoint]);
                }

                return method;
            }
        }

        /// <summary>
        /// A delegate of the caller's type that hands its arguments to the entry point and copies
        /// the by-ref ones back.
        /// </summary>
        private static Delegate Compile(Type delegateType, Entry entry)
        {
            var invoke = delegateType.GetMethod("Invoke");
            var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            var args = Expression.Variable(typeof(object[]), "args");
            var result = Expression.Variable(typeof(object), "result");
            var body = new List<Expression>
            {
                Expression.Assign(args, Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object))))),
                Expression.Assign(result, Expression.Invoke(Expression.Constant(entry), args))
            };
            body.AddRange(parameters.Where(p => p.IsByRef).Select(p =>
                Expression.Assign(p, Expression.Convert(Expression.ArrayIndex(args, Expression.Constant(Array.IndexOf(parameters, p))), p.Type))));
            if (invoke.ReturnType != typeof(void))
            {
                body.Add(Expression.Convert(result, invoke.ReturnType));
            }

            return Expression.Lambda(delegateType, Expression.Block(invoke.ReturnType, new[] { args, result }, body), parameters).Compile();
        }

        private static Dictionary<string, Entry> Library(IEnumerable<string> takenSettings, IEnumerable<string> absent = null)
        {
            var entries = new Dictionary<string, Entry>();
            foreach (var name in takenSettings)
            {
                entries[name] = args => null;
            }

            foreach (var name in absent ?? Enumerable.Empty<string>())
            {
                entries[name] = args => Absent(name);
            }

            return entries;
        }

        /// <summary>Reports that the engine would have to compute this, and refuses.</summary>
        private static object Absent(string entryPoint)
        {
            var message = "The simulation engine is not available: " + entryPoint + " needs the native engine, which is not part of this build.";
            var callback = _errorCallback;
            if (callback != null)
            {
                callback.DynamicInvoke("PSENGINE", 0, ErrorSeverity, message);
            }

            throw new NotSupportedException(message);
        }

        /// <summary>
        /// initialize_* (record, out ierr): the record's fields blank (zero numbers, NUL texts,
        /// arrays and nested records of their native sizes), ierr 0. A record passed by reference
        /// comes back as a new one.
        /// </summary>
        private static object InitializeRecord(object[] args)
        {
            var record = args[0];
            var buffer = Marshal.AllocHGlobal(Marshal.SizeOf(record.GetType()));
            try
            {
                var size = Marshal.SizeOf(record.GetType());
                for (var i = 0; i < size; i++)
                {
                    Marshal.WriteByte(buffer, i, 0);
                }

                if (record.GetType().IsValueType)
                {
                    args[0] = Marshal.PtrToStructure(buffer, record.GetType());
                }
                else
                {
                    Marshal.PtrToStructure(buffer, record);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }

            args[args.Length - 1] = 0;
            return null;
        }

        /// <summary>psimc_set_callback(name, callback, out rcode): keeps the error callback.</summary>
        private static object SetCallback(object[] args)
        {
            var pointer = (IntPtr)args[1];
            _errorCallback = pointer == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer(pointer, typeof(ErrorMessage));
            args[2] = 0;
            return null;
        }

        private delegate void ErrorMessage(string location, ref int messageNo, ref int severity, string message);
    }
}
