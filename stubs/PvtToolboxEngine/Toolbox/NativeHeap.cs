// Stand-in for the native PVT Toolbox engine behind 085 (Velroren.PVTToolbox.Common/.Model and the
// native helpers of 085's missing Module1), which can't be had: compiled into 085's assembly. This
// file: the native heap (operator new/delete) and the handles by which a native object of this
// stand-in holds its data. The engine itself is not rebuilt: objects keep the data their callers
// give them, and every calculation that needs the engine fails (see Module1.NoEngine).
using System;
using System.Runtime.InteropServices;

namespace Velroren.PVTToolbox
{
    /// <summary>
    /// A native object of this stand-in keeps its data in a managed object, held through a GC
    /// handle in its first field, unless its layout is read directly by the wrapper.
    /// </summary>
    internal static unsafe class NativeData
    {
        internal static IntPtr Keep(object data)
        {
            return GCHandle.ToIntPtr(GCHandle.Alloc(data));
        }

        internal static TData Get<TData>(IntPtr handle) where TData : class
        {
            return handle == IntPtr.Zero ? null : (TData)GCHandle.FromIntPtr(handle).Target;
        }

        internal static void Release(ref IntPtr handle)
        {
            if (handle != IntPtr.Zero)
            {
                GCHandle.FromIntPtr(handle).Free();
                handle = IntPtr.Zero;
            }
        }

        /// <summary>Builds a native object whose first field is its handle.</summary>
        internal static T* Make<T>(T* self, object data) where T : unmanaged
        {
            *(IntPtr*)self = Keep(data);
            return self;
        }

        internal static TData Of<TData>(void* self) where TData : class
        {
            return Get<TData>(*(IntPtr*)self);
        }

        internal static void Free(void* self)
        {
            Release(ref *(IntPtr*)self);
        }
    }
}

internal static unsafe partial class Module1
{
    internal static void* @new(ulong size)
    {
        byte* memory = (byte*)Marshal.AllocHGlobal((IntPtr)(long)size);
        for (ulong i = 0; i < size; i++)
        {
            memory[i] = 0;
        }
        return memory;
    }

    internal static void delete(void* memory, ulong size)
    {
        delete(memory);
    }

    internal static void delete(void* memory)
    {
        if (memory != null)
        {
            Marshal.FreeHGlobal((IntPtr)memory);
        }
    }

    /// <summary>What a calculation of the absent engine reports.</summary>
    internal const string NoEngineMessage = "The PVT Toolbox calculation engine is not part of this build (stand-in).";

    internal static Exception NoEngine()
    {
        return new Velroren.Production.PVTToolboxWrapper.OptionUnavailableException(NoEngineMessage);
    }
}
