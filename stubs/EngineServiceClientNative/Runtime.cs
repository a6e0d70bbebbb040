// Stand-in for the native engine-service client behind 064 (see NativeTypes.cs): the native
// runtime functions (C++ standard library, boost, the C runtime's start-up and exit, Windows text
// conversion) that 064's Module1 calls and does not define. Memory comes from the process heap;
// the objects that are opaque here have nothing to release. Only the functions named.
using System;
using System.Runtime.InteropServices;
using System.Text;

internal unsafe partial class Module1
{
    internal enum __scrt_native_startup_state
    {
        uninitialized,
        initializing,
        initialized
    }

    // The C runtime's start-up state: no native code runs here, so it stays uninitialized.
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;
    internal static bool bgz;
    internal static bool bhb;
    internal static bool bhe;
    internal static bool bhh;
    internal static int bhc;
    internal static delegate*<void>* bji;
    internal static delegate*<void>* bjm;
    internal static ulong bjj;
    private static object moduleLock;

    // Heap.

    internal static void* @new(ulong size) { return (void*)Marshal.AllocHGlobal((IntPtr)(long)Math.Max(size, 1)); }

    internal static void delete(void* memory, ulong size) { Marshal.FreeHGlobal((IntPtr)memory); }

    /// <summary>Allocation of a large block (the standard library aligns it; the heap here does already).</summary>
    internal static void* bmy(ulong bytes) { return @new(bytes); }

    /// <summary>A container asked for more elements than it can hold.</summary>
    internal static void bmx() { throw new InvalidOperationException("vector too long"); }

    internal static void* cla(ulong size) { return @new(size); }

    internal static void ckz(void* memory) { Marshal.FreeHGlobal((IntPtr)memory); }

    /// <summary>Deletes the object a unique pointer held.</summary>
    internal static void ble(ulong pointer) { Marshal.FreeHGlobal((IntPtr)(long)pointer); }

    internal static void buj(ulong pointer) { Marshal.FreeHGlobal((IntPtr)(long)pointer); }

    internal static void bpv(ulong pointer) { Marshal.FreeHGlobal((IntPtr)(long)pointer); }

    // Copies.

    internal static void memmove(sbyte* destination, sbyte* source, ulong count)
    {
        Buffer.MemoryCopy(source, destination, count, count);
    }

    private static byte* Copy(void* first, void* last, void* destination)
    {
        long count = (byte*)last - (byte*)first;
        Buffer.MemoryCopy(first, destination, count, count);
        return (byte*)destination + count;
    }

    internal static ulong* bls(ulong* first, ulong* last, ulong* destination, std.ev* allocator) { return (ulong*)Copy(first, last, destination); }

    internal static byte* btf(byte* first, byte* last, byte* destination, std.gn* allocator) { return Copy(first, last, destination); }

    internal static void cax(byte* first, byte* last, byte* destination, std.gn* allocator) { Copy(first, last, destination); }

    internal static AVRO_NS.AttachmentFile* bsr(AVRO_NS.AttachmentFile* first, AVRO_NS.AttachmentFile* last, AVRO_NS.AttachmentFile* destination, std.fa* allocator)
    {
        return (AVRO_NS.AttachmentFile*)Copy(first, last, destination);
    }

    internal static AVRO_NS.AttachmentFile* bzy(AVRO_NS.AttachmentFile* first, AVRO_NS.AttachmentFile* last, AVRO_NS.AttachmentFile* destination, std.fa* allocator)
    {
        return (AVRO_NS.AttachmentFile*)Copy(first, last, destination);
    }

    internal static void bsv(AVRO_NS.AttachmentFile* target, AVRO_NS.AttachmentFile* value) { *target = *value; }

    internal static void dhh(AVRO_NS.AttachmentFile* target, AVRO_NS.AttachmentFile* value) { *target = *value; }

    internal static AVRO_NS.InitializationMessage* bsb(AVRO_NS.InitializationMessage* self, AVRO_NS.InitializationMessage* source)
    {
        *self = *source;
        return self;
    }

    /// <summary>Value-initializes count bytes and returns the end.</summary>
    internal static byte* cam(byte* destination, ulong count, std.gn* allocator)
    {
        for (ulong index = 0; index < count; index++)
        {
            destination[index] = 0;
        }
        return destination + count;
    }

    /// <summary>Appends a copy of value to the vector, growing its storage when full.</summary>
    internal static void byv(std.eq* self, AVRO_NS.AttachmentFile* value)
    {
        if (self->last == self->end)
        {
            long count = self->last - self->first;
            long capacity = Math.Max(1, count * 2);
            var storage = (AVRO_NS.AttachmentFile*)@new((ulong)(capacity * sizeof(AVRO_NS.AttachmentFile)));
            if (self->first != null)
            {
                Copy(self->first, self->last, storage);
                Marshal.FreeHGlobal((IntPtr)self->first);
            }
            self->first = storage;
            self->last = storage + count;
            self->end = storage + capacity;
        }
        *self->last++ = *value;
    }

    // Strings.

    /// <summary>std::string to text: the characters sit in the 16-byte buffer unless the capacity exceeds it.</summary>
    internal static string buc(std.dx* text)
    {
        ulong size = *(ulong*)((byte*)text + 16);
        ulong capacity = *(ulong*)((byte*)text + 24);
        sbyte* characters = capacity >= 16 ? *(sbyte**)text : (sbyte*)text;
        return new string(characters, 0, (int)size, Encoding.UTF8);
    }

    /// <summary>Takes over the contents of right, which is left empty.</summary>
    internal static void bvt(std.dx* self, std.dx* right)
    {
        *self = *right;
        bvj(right);
    }

    /// <summary>Frees a long text and leaves the string empty.</summary>
    internal static void bvj(std.dx* self)
    {
        if (*(ulong*)((byte*)self + 24) >= 16)
        {
            Marshal.FreeHGlobal(*(IntPtr*)self);
        }
        *self = default(std.dx);
        *(ulong*)((byte*)self + 24) = 15;
    }

    /// <summary>The number of UTF-16 characters of a multi-byte text, or the conversion into output.</summary>
    internal static int MultiByteToWideChar(uint codePage, uint flags, sbyte* text, int count, char* output, int outputSize)
    {
        var bytes = new byte[count];
        Marshal.Copy((IntPtr)text, bytes, 0, count);
        string converted = Encoding.Default.GetString(bytes);
        if (output != null)
        {
            int length = Math.Min(outputSize, converted.Length);
            for (int index = 0; index < length; index++)
            {
                output[index] = converted[index];
            }
            return length;
        }
        return converted.Length;
    }

    // Unique pointers: reset to the new service; the stand-in's native services own nothing else.

    internal static void cis(std.ip* self, Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService* service) { Reset(self, service); }
    internal static void cbt(std.iq* self, Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService* service) { Reset(self, service); }
    internal static void cie(std.ir* self, Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService* service) { Reset(self, service); }
    internal static void bxg(std.it* self, Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService* service) { Reset(self, service); }

    private static void Reset(void* self, void* service)
    {
        void* previous = *(void**)self;
        *(void**)self = service;
        if (previous != null && previous != service)
        {
            Marshal.FreeHGlobal((IntPtr)previous);
        }
    }

    /// <summary>Destroys the count elements of an array, last first.</summary>
    internal static void __ehvec_dtor(void* array, ulong size, ulong count, delegate*<void*, void> destructor)
    {
        for (ulong index = count; index-- > 0;)
        {
            destructor((byte*)array + index * size);
        }
    }

    // Destructors of objects that are opaque here: nothing to release.

    internal static void bkx(std.any* self) { }
    internal static void bpv(std.eq* self) { }
    internal static void bpw(std.es* self) { }
    internal static void buj(std.dz* self) { }
    internal static void bov(AVRO_NS.InitializationMessage* self) { }
    internal static void ccj(std.locale* self) { }
    internal static void clm(Velroren_NS.EngineService_NS.Client_NS.MessageReceiver* self) { }

    internal static void cme(Velroren_NS.EngineService_NS.Client_NS.ProcessManagerLauncher* self)
    {
        unmanaged.deref(self);
    }

    // boost: optional values (their first byte says whether they hold one) and error information.

    internal static void cef(boost.optional_detail.mn* self) { *(bool*)self = false; }

    internal static void chk(boost.optional_detail.mn* self, boost.optional_detail.mn* other) { Buffer.MemoryCopy(other, self, 16, 16); }

    internal static void ceh(boost.exception_detail.ly* self, boost.exception_detail.error_info_container* container)
    {
        *(boost.exception_detail.error_info_container**)self = container;
    }

    // Exception pointers (two words).

    internal static void __ExceptionPtrDestroy(std.exception_ptr* self) { ((long*)self)[0] = 0; ((long*)self)[1] = 0; }

    internal static void __ExceptionPtrCopy(std.exception_ptr* self, std.exception_ptr* other) { Buffer.MemoryCopy(other, self, 16, 16); }

    // The module's start-up and shut-down: there is no native C runtime to start or stop.

    internal static bool cjd() { return false; }
    internal static bool cje() { return false; }
    internal static void cjh() { }
    internal static void cjv(d.LanguageSupport* self) { }
    internal static void cjy() { }
    internal static void _exit_callback() { }
    internal static void _app_exit_callback() { }
    internal static void _cexit() { }

    // The module's lock object.

    internal static void ckl(object value) { moduleLock = value; }
    internal static object ckm() { return moduleLock; }
    internal static void ckn() { moduleLock = null; }
}
