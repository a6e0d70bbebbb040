/*
 * Static helpers for a mixed managed and native client layer, in four groups. Most methods are
 * thin pointer operations on native container, iterator and owning-slot layouts: they read, write,
 * move or zero the first 8 bytes of a struct, cast one view to another, or size and allocate
 * element storage with overflow guards. A few managed helpers compare simulation results, read
 * named variables and build error responses, and three encode request messages to Avro binary. The
 * rest drives module load and unload through shared static state: a counter in bhc, once-flags,
 * progress fields, a GCHandle-held failure message, a reference-counted lock object, and encoded
 * exit-list pointers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Once-flag for cjz: the first call that gets past the bhd gate swaps it from 0 to 1
    /// atomically, so the unload work runs at most once; cjj puts it back to 0.
    /// </summary>
    [FixedAddressValueType()]
    internal static int bgu;

    /// <summary>
    /// End marker of the app-domain exit list. _initatexit_app_domain sets it equal to the begin
    /// marker, so a freshly set-up list holds no entries; like the begin marker it is kept in
    /// encoded form.
    /// </summary>
    [FixedAddressValueType()]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value read by ckj, which returns null while this is null; ckk resets it to null
    /// before calling ckl.
    /// </summary>
    [FixedAddressValueType()]
    internal static unsafe void* bjk;

    /// <summary>
    /// Count of ckp calls not yet matched by ckq. ckp zeroes it when it first creates the lock
    /// object, and ckq calls ckn once it drops back to 0.
    /// </summary>
    [FixedAddressValueType()]
    internal static int bjl;

    /// <summary>
    /// Capacity of the app-domain exit list counted in entries, not bytes: 32 entries of 8 bytes
    /// each fill the 256-byte block that _initatexit_app_domain allocates.
    /// </summary>
    [FixedAddressValueType()]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Progress field put back to NotStarted by cjm.
    /// </summary>
    [FixedAddressValueType()]
    internal static d.Progress bgw;

    /// <summary>
    /// Progress field put back to NotStarted by cjo.
    /// </summary>
    [FixedAddressValueType()]
    internal static d.Progress bgy;

    /// <summary>
    /// Gate for cjz: while it is 0 the unload handler does nothing. cji resets it to 0.
    /// </summary>
    [FixedAddressValueType()]
    internal static int bhd;

    /// <summary>
    /// Cleared to false by cjk.
    /// </summary>
    [FixedAddressValueType()]
    internal static bool bhf;

    /// <summary>
    /// Progress field put back to NotStarted by cjl.
    /// </summary>
    [FixedAddressValueType()]
    internal static d.Progress bhg;

    /// <summary>
    /// Progress field put back to NotStarted by cjn.
    /// </summary>
    [FixedAddressValueType()]
    internal static d.Progress bhi;

    /// <summary>
    /// Start of the app-domain exit list, stored as the output of EncodePointer, so it must go
    /// through DecodePointer before being dereferenced.
    /// </summary>
    [FixedAddressValueType()]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    #region Native Interop

    /// <summary>
    /// Win32 DecodePointer reverses EncodePointer. It is only meaningful for values encoded earlier
    /// in the same process.
    /// </summary>
    [DllImport("KERNEL32.dll")]
    [SecurityCritical()]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Win32 EncodePointer. The two _initatexit methods use it so that their list pointers are held
    /// only in encoded form.
    /// </summary>
    [DllImport("KERNEL32.dll")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [SecurityCritical()]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    #endregion

    #region Aliases

    internal static unsafe void bkw(std.any* self)
    {
        bkx(self);
    }

    /// <summary>
    /// Reads the holder's first 8 bytes as a pointer and passes it to ble only when it is nonzero,
    /// so an empty holder needs no work.
    /// </summary>
    internal static unsafe void blc(std.eu* self)
    {
        ulong pointer = *(ulong*)self;
        if ((pointer != 0))
        {
            ble(pointer);
        }
    }

    internal static unsafe std.ev* bld(std.ee* self)
    {
        return (std.ev*)self;
    }

    internal static unsafe std.ev* blg(std.ev* self, std.ev* _Al)
    {
        return self;
    }

    internal static unsafe std.ev* blh(std.fb* self)
    {
        return (std.ev*)self;
    }

    internal static unsafe std.ev* dgw(std.ee* self)
    {
        return (std.ev*)self;
    }

    internal static unsafe void bli(std.ee* self, ulong* _First, ulong* _Last)
    {
    }

    internal static unsafe ulong* blj(std.ev* self, ulong _Count)
    {
        if ((_Count > 2305843009213693951))
        {
            bmx();
        }
        ulong bytes = (_Count * 8);
        var memory = bytes >= 4096 ? bmy(bytes) : bytes != 0 ? (void*)@new(bytes) : null;
        return (ulong*)memory;
    }

    internal static unsafe std.ev* dgx(std.fb* self)
    {
        return (std.ev*)self;
    }

    internal static unsafe ulong* blm(std.ee* self, ulong* _First, ulong* _Last, ulong* _Dest)
    {
        return bls(_First, _Last, _Dest, (std.ev*)self);
    }

    internal static unsafe void bln(ulong* _First, ulong* _Last, std.ev* _Al)
    {
    }

    /// <summary>
    /// Applies the same count guard as blj but only returns the byte size; 100 elements give 800.
    /// </summary>
    internal static ulong blo(ulong _Count)
    {
        if ((_Count > 2305843009213693951))
        {
            bmx();
        }
        return _Count * 8;
    }

    internal static unsafe std.ev* blr(std.ev* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ulong* blt(ulong** _It)
    {
        return *_It;
    }

    internal static unsafe void blw(std.fy* self)
    {
    }

    internal static unsafe ulong* bly(ulong* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe ulong* bma(ulong** _Val)
    {
        return *_Val;
    }

    internal static unsafe ulong* bmc(ulong* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies one 64-bit value into the target slot. The allocator argument does not take part.
    /// </summary>
    internal static unsafe void bmd(std.ev* allocator, ulong* _Ptr, ulong* value)
    {
        *_Ptr = *value;
    }

    internal static unsafe void* bme(ulong* _It)
    {
        return _It;
    }

    internal static unsafe void* @new(ulong size, void* _Where, h.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe std.fd* bmg(std.fd* self, std.fd* _Al)
    {
        return self;
    }

    internal static unsafe std._Fake_proxy_ptr_impl* bmj(std._Fake_proxy_ptr_impl* self, std._Fake_allocator* allocator, std._Container_base0* container)
    {
        return self;
    }

    /// <summary>
    /// Reports ulong.MaxValue as the size limit of this allocator view, which fits one-byte
    /// elements.
    /// </summary>
    internal static unsafe ulong bmk(std.fd* allocator)
    {
        return 18446744073709551615UL;
    }

    internal static unsafe std.fd* bml(std.gr* self)
    {
        return (std.fd*)self;
    }

    internal static unsafe std.fd* bmm(std.dx* self)
    {
        return (std.fd*)self;
    }

    /// <summary>
    /// Returns the pointer to the larger value, with ties going to _Left. For 3 and 7 it returns
    /// _Right; for 5 and 5 it returns _Left.
    /// </summary>
    internal static unsafe ulong* bmn(ulong* _Left, ulong* _Right)
    {
        return *_Left >= (ulong)*_Right ? _Left : _Right;
    }

    /// <summary>
    /// Returns the pointer to the smaller value, with ties going to _Left. For 3 and 7 it returns
    /// _Left; for 5 and 5 it also returns _Left.
    /// </summary>
    internal static unsafe ulong* bmo(ulong* _Left, ulong* _Right)
    {
        return *_Right >= (ulong)*_Left ? _Left : _Right;
    }

    /// <summary>
    /// Upper limit of long.MaxValue. bmq reports the same limit for the std.dx view.
    /// </summary>
    internal static long bmp()
    {
        return 9223372036854775807L;
    }

    internal static unsafe ulong bmq(std.dx* self)
    {
        return 9223372036854775807UL;
    }

    internal static unsafe void* bmz(ulong _Bytes)
    {
        return @new(_Bytes);
    }

    internal static unsafe void* bna(ulong _Bytes)
    {
        // Same size split as blj, taking a byte count with no element guard: 4096 bytes or more go
        // to bmy, smaller nonzero sizes to @new, and zero returns null.
        return _Bytes >= 4096 ? bmy(_Bytes) : _Bytes != 0 ? (void*)@new(_Bytes) : null;
    }

    internal static ulong bnb(ulong _Count)
    {
        return _Count;
    }

    internal static unsafe sbyte* bnc(std.fd* self, ulong _Count)
    {
        // Elements here are one byte each, so the element count is the byte count. The 4096 split
        // and the null result for zero are the same as in bna.
        var memory = _Count >= 4096 ? bmy(_Count) : _Count != 0 ? (void*)@new(_Count) : null;
        return (sbyte*)memory;
    }

    internal static unsafe sbyte** bnd(sbyte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void bne(sbyte** _Obj, sbyte** value)
    {
        *_Obj = *value;
    }

    internal static unsafe void bnf(std._Fake_proxy_ptr_impl* self)
    {
    }

    internal static unsafe sbyte* bnr(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void bnu(avro.Exception* self)
    {
    }

    internal static unsafe std.fd* bny(std.fd* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes the first 8 bytes of the buffer union and returns it, leaving it in a cleared state.
    /// </summary>
    internal static unsafe std.hr._Bxty* bnz(std.hr._Bxty* self)
    {
        *(long*)self = default;
        return self;
    }

    internal static unsafe void boc(std.hr._Bxty* self)
    {
    }

    internal static unsafe void bod(std.hr* self)
    {
    }

    internal static unsafe void boe(std.gr* self)
    {
    }

    internal static unsafe std.fd* dha(std.gr* self)
    {
        return (std.fd*)self;
    }

    internal static unsafe std.fd* dhb(std.dx* self)
    {
        return (std.fd*)self;
    }

    internal static unsafe void* @new(ulong _Size, void* _Where)
    {
        return _Where;
    }

    internal static unsafe void* boi(sbyte** _It)
    {
        return _It;
    }

    internal static unsafe sbyte** boj(sbyte** _Val)
    {
        return _Val;
    }

    internal static unsafe void bol(std._Container_base0* self)
    {
    }

    /// <summary>
    /// Iterators are unequal exactly when their stored 64-bit positions differ; no container
    /// identity is compared. bpl is the matching equality test.
    /// </summary>
    internal static unsafe bool boz(std.fv* self, std.fv* _Right)
    {
        return *(long*)self != *(long*)_Right ? true : false;
    }

    /// <summary>
    /// Steps the stored position forward by a fixed stride of 48 bytes. bpb then reads the
    /// MessageItem pointer at that position.
    /// </summary>
    internal static unsafe std.fv* bpa(std.fv* self)
    {
        *(long*)self += 48;
        return self;
    }

    internal static unsafe AVRO_NS.MessageItem* bpb(std.fv* self)
    {
        return *(AVRO_NS.MessageItem**)self;
    }

    internal static unsafe void bpg(std.eq* self)
    {
        bpv(self);
    }

    /// <summary>
    /// Builds an iterator from the container's first 8 bytes and writes it into the caller's result
    /// slot, which is also returned.
    /// </summary>
    internal static unsafe std.fv* bpi(std.es* self, std.fv* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe void bpj(std.es* self)
    {
        bpw(self);
    }

    internal static unsafe bool bpl(std.fv* self, std.fv* _Right)
    {
        return *(long*)self == *(long*)_Right ? true : false;
    }

    /// <summary>
    /// Stores only the element pointer. The _Pvector argument is not recorded, so later comparisons
    /// use the position alone.
    /// </summary>
    internal static unsafe std.fv* bpm(std.fv* self, AVRO_NS.MessageItem* _Parg, std._Container_base0* _Pvector)
    {
        *(AVRO_NS.MessageItem**)self = _Parg;
        return self;
    }

    internal static unsafe std.je* bpn(std.jd* self)
    {
        return (std.je*)self;
    }

    internal static unsafe std.jg* bpp(std.jf* self)
    {
        return (std.jg*)self;
    }

    internal static unsafe std.ji* bpr(std.jh* self)
    {
        return (std.ji*)self;
    }

    internal static unsafe std.jk* bpt(std.jj* self)
    {
        return (std.jk*)self;
    }

    internal static unsafe void bpx(std.fv* self, std.fv* _Right)
    {
    }

    internal static unsafe std.fa* bpy(std.eq* self)
    {
        return (std.fa*)self;
    }

    internal static unsafe std.fc* bqb(std.es* self)
    {
        return (std.fc*)self;
    }

    internal static unsafe std.fa* bqe(std.fe* self)
    {
        return (std.fa*)self;
    }

    internal static unsafe std.fc* bqf(std.ff* self)
    {
        return (std.fc*)self;
    }

    /// <summary>
    /// Move-construction of an owning slot: takes _Right's pointer, zeroes _Right, then stores the
    /// pointer in self, so afterwards only self holds it. bqh, bqi and bqj do the same for the
    /// other slot types.
    /// </summary>
    internal static unsafe std.ip* bqg(std.ip* self, std.ip* _Right)
    {
        var service = *(long*)_Right;
        *(long*)_Right = default;
        *(long*)self = service;
        return self;
    }

    internal static unsafe std.iq* bqh(std.iq* self, std.iq* _Right)
    {
        var service = *(long*)_Right;
        *(long*)_Right = default;
        *(long*)self = service;
        return self;
    }

    internal static unsafe std.ir* bqi(std.ir* self, std.ir* _Right)
    {
        var service = *(long*)_Right;
        *(long*)_Right = default;
        *(long*)self = service;
        return self;
    }

    internal static unsafe std.it* bqj(std.it* self, std.it* _Right)
    {
        var service = *(long*)_Right;
        *(long*)_Right = default;
        *(long*)self = service;
        return self;
    }

    internal static unsafe std.ft* bqk(std.ft* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Release: returns the held FieldPlannerService pointer and zeroes the slot, so the caller now
    /// owns it and a second call returns null. bqr, bqt and bqv do the same for their service
    /// types.
    /// </summary>
    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService* bqp(std.it* self)
    {
        var service = *(Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService**)self;
        *(long*)self = default;
        return service;
    }

    internal static unsafe std.je* bqq(std.it* self)
    {
        return (std.je*)self;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService* bqr(std.ir* self)
    {
        var service = *(Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService**)self;
        *(long*)self = default;
        return service;
    }

    internal static unsafe std.jg* bqs(std.ir* self)
    {
        return (std.jg*)self;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService* bqt(std.iq* self)
    {
        var service = *(Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService**)self;
        *(long*)self = default;
        return service;
    }

    internal static unsafe std.ji* bqu(std.iq* self)
    {
        return (std.ji*)self;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService* bqv(std.ip* self)
    {
        var service = *(Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService**)self;
        *(long*)self = default;
        return service;
    }

    internal static unsafe std.jk* bqw(std.ip* self)
    {
        return (std.jk*)self;
    }

    internal static unsafe std.fc* bqz(std.fc* self)
    {
        return self;
    }

    internal static unsafe std.jk* brb(std.jk* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Builds a pair slot from the service pointer alone; the tag and _Val1 add nothing to the
    /// stored 8 bytes. bre, brg and bri follow the same pattern.
    /// </summary>
    internal static unsafe std.jj* brc(std.jj* self, std._One_then_variadic_args_t tag, std.jk* _Val1, Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService** service)
    {
        *(long*)self = *(long*)service;
        return self;
    }

    internal static unsafe std.ji* brd(std.ji* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.jh* bre(std.jh* self, std._One_then_variadic_args_t tag, std.ji* _Val1, Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService** service)
    {
        *(long*)self = *(long*)service;
        return self;
    }

    internal static unsafe std.jg* brf(std.jg* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.jf* brg(std.jf* self, std._One_then_variadic_args_t tag, std.jg* _Val1, Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService** service)
    {
        *(long*)self = *(long*)service;
        return self;
    }

    internal static unsafe std.je* brh(std.je* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.jd* bri(std.jd* self, std._One_then_variadic_args_t tag, std.je* _Val1, Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService** service)
    {
        *(long*)self = *(long*)service;
        return self;
    }

    internal static unsafe AVRO_NS.AttachmentFile* brj(AVRO_NS.AttachmentFile* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe AVRO_NS.MessageItem* brl(AVRO_NS.MessageItem* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Exchange: writes the new pointer into *_Val and returns the old one. Example: slot holding A
    /// with new value B ends up holding B and returns A. bro, brp and brq do the same.
    /// </summary>
    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService* brn(Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService** _Val, void** _New_val)
    {
        var previous = *_Val;
        *(long*)_Val = *(long*)_New_val;
        return previous;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService* bro(Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService** _Val, void** _New_val)
    {
        var previous = *_Val;
        *(long*)_Val = *(long*)_New_val;
        return previous;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService* brp(Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService** _Val, void** _New_val)
    {
        var previous = *_Val;
        *(long*)_Val = *(long*)_New_val;
        return previous;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService* brq(Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService** _Val, void** _New_val)
    {
        var previous = *_Val;
        *(long*)_Val = *(long*)_New_val;
        return previous;
    }

    internal static unsafe AVRO_NS.AttachmentFile* brt(std.fa* self, ulong _Count)
    {
        if ((_Count > 329406144173384850))
        {
            bmx();
        }
        ulong bytes = (_Count * 56);
        var memory = bytes >= 4096 ? bmy(bytes) : bytes != 0 ? (void*)@new(bytes) : null;
        return (AVRO_NS.AttachmentFile*)memory;
    }

    internal static unsafe std.fa* dhd(std.eq* self)
    {
        return (std.fa*)self;
    }

    internal static unsafe std.fa* dhe(std.fe* self)
    {
        return (std.fa*)self;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService** bru(Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService** brv(Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService** brw(Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService** brx(Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* bry(AVRO_NS.AttachmentFile* _It)
    {
        return _It;
    }

    internal static unsafe AVRO_NS.AttachmentFile* brz(AVRO_NS.AttachmentFile** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Size-only form of brt's guard. For example, 10 elements give 560 bytes.
    /// </summary>
    internal static ulong bsa(ulong _Count)
    {
        if ((_Count > 329406144173384850))
        {
            bmx();
        }
        return _Count * 56;
    }

    /// <summary>
    /// Calls bpv on the held pointer only when the first 8 bytes are nonzero.
    /// </summary>
    internal static unsafe void bsi(std.js* self)
    {
        ulong pointer = *(ulong*)self;
        if ((pointer != 0))
        {
            bpv(pointer);
        }
    }

    internal static unsafe std.fa* bsk(std.fa* self, std.fa* _Al)
    {
        return self;
    }

    /// <summary>
    /// Deleter for a heap InitializationMessage: runs bov on it, then frees its 264-byte block. A
    /// null target does nothing.
    /// </summary>
    internal static unsafe void bsl(void* _Target)
    {
        if (_Target != null)
        {
            bov((AVRO_NS.InitializationMessage*)_Target);
            delete(_Target, 264);
        }
    }

    internal static unsafe void* bsm(void* _Source)
    {
        void* memory = @new(264);
        var pending = true;
        void* result;
        try
        {
            if (memory != null)
            {
                result = bsb((AVRO_NS.InitializationMessage*)memory, (AVRO_NS.InitializationMessage*)_Source);
                pending = false;
            }
            else
            {
                result = null;
                pending = false;
            }
        }
        finally
        {
            if (pending)
            {
                delete(memory, 264);
            }
        }
        return result;
    }

    internal static unsafe AVRO_NS.AttachmentFile* bso(std.eq* self, AVRO_NS.AttachmentFile* _First, AVRO_NS.AttachmentFile* _Last, AVRO_NS.AttachmentFile* _Dest)
    {
        return bsr(_First, _Last, _Dest, (std.fa*)self);
    }

    /// <summary>
    /// Destroy-and-maybe-free: bov always runs, and the 264-byte block is freed only when bit 0 of
    /// flags is set; for example, flags 0 destroys the object in place. cec and cht follow the same
    /// shape with 16 and 8 bytes.
    /// </summary>
    internal static unsafe void* bsp(AVRO_NS.InitializationMessage* self, uint flags)
    {
        bov(self);
        if ((flags & 1) != 0)
        {
            delete(self, 264);
        }
        return self;
    }

    internal static unsafe std.fa* bsq(std.fa* _Arg)
    {
        return _Arg;
    }

    internal static unsafe AVRO_NS.AttachmentFile* bst(AVRO_NS.AttachmentFile* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void bsu(std.fa* allocator, AVRO_NS.AttachmentFile* _Ptr, AVRO_NS.AttachmentFile* value)
    {
        bsv(_Ptr, value);
    }

    /// <summary>
    /// Calls buj on the held pointer only when it is nonzero.
    /// </summary>
    internal static unsafe void bsx(std.jt* self)
    {
        ulong pointer = *(ulong*)self;
        if ((pointer != 0))
        {
            buj(pointer);
        }
    }

    internal static unsafe std.gn* bsy(std.dz* self)
    {
        return (std.gn*)self;
    }

    internal static unsafe std.gn* bta(std.gn* self, std.gn* _Al)
    {
        return self;
    }

    internal static unsafe std.gn* btb(std.gp* self)
    {
        return (std.gn*)self;
    }

    internal static unsafe byte* btc(std.gn* self, ulong _Count)
    {
        var memory = _Count >= 4096 ? bmy(_Count) : _Count != 0 ? (void*)@new(_Count) : null;
        return (byte*)memory;
    }

    internal static unsafe byte* bte(std.dz* self, byte* _First, byte* _Last, byte* _Dest)
    {
        return btf(_First, _Last, _Dest, (std.gn*)self);
    }

    internal static unsafe byte* btg(byte** _It)
    {
        return *_It;
    }

    internal static unsafe void btj(std.jv* self)
    {

    }

    internal static unsafe byte* btl(byte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe byte* btn(byte** _Val)
    {
        return *_Val;
    }

    internal static unsafe byte* btp(byte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void btq(std.gn* allocator, byte* _Ptr, byte* value)
    {
        *_Ptr = *value;
    }

    internal static unsafe void* btr(byte* _It)
    {
        return _It;
    }

    internal static unsafe std.gn* bts(std.gn* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void btt(std._Iterator_base0* self, void* container)
    {
    }

    /// <summary>
    /// Returns how many wide chars converting _count bytes needs, plus one for a terminator. Counts
    /// above int.MaxValue are rejected because the API call casts the count to int. Passing a null
    /// output buffer with size 0 makes the call only measure. A zero result counts as failure only
    /// for non-empty input. Example: 5 bytes converting to 5 chars returns 6, and an empty input
    /// returns 1.
    /// </summary>
    internal static unsafe ulong btu(sbyte* _str, ulong _count)
    {

        if (_count > int.MaxValue)
        {
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        }

        ulong sizeInChars = (ulong)MultiByteToWideChar(3u, 0u, _str, (int)_count, null, 0);
        if (sizeInChars == 0 && _count > 0)
        {
            throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
        }

        ulong sizeWithNull = sizeInChars + 1;
        return sizeWithNull;
    }

    /// <summary>
    /// Allocates a wide-char buffer through cla at 2 bytes per char. The doubling is done only when
    /// _size is at most long.MaxValue, so the product always fits; any larger size requests
    /// ulong.MaxValue instead of a wrapped small value. Example: btu's 6 gives 12 bytes. btx
    /// releases the buffer and btz reads it.
    /// </summary>
    internal static unsafe msclr.interop.details.jy* btw(msclr.interop.details.jy* self, ulong _size)
    {
        *(void**)self = cla(_size <= long.MaxValue ? _size * 2 : ulong.MaxValue);
        return self;
    }

    internal static unsafe void btx(msclr.interop.details.jy* self)
    {
        ckz(*(void**)self);
    }

    internal static unsafe char* btz(msclr.interop.details.jy* self)
    {
        return *(char**)self;
    }

    internal static unsafe void* @new(ulong size, void* _Where, l.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void bug(byte* _First, byte* _Last, std.gn* _Al)
    {
    }

    internal static unsafe void buh(std.dz* self, byte* _First, byte* _Last)
    {
    }

    internal static unsafe std.gn* dhk(std.gp* self)
    {
        return (std.gn*)self;
    }

    internal static unsafe std.gn* dhj(std.dz* self)
    {
        return (std.gn*)self;
    }

    internal static unsafe void buk(std.dz* self)
    {
        buj(self);
    }

    /// <summary>
    /// Copies _Count bytes with memmove, which allows the two ranges to overlap, and returns the
    /// destination.
    /// </summary>
    internal static unsafe sbyte* buu(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        memmove(_First1, _First2, _Count);
        return _First1;
    }

    internal static ulong bva(ulong _Len)
    {
        return _Len;
    }

    internal static unsafe std.fd* bvd(std.fd* self)
    {
        return self;
    }

    internal static unsafe void bvf(std._Container_base0* self, std._Fake_allocator* allocator)
    {
    }

    internal static unsafe void bvh(sbyte** _Obj)
    {
    }

    internal static unsafe std.fd* bvk(std.fd* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.hr* bvl(std.hr* _Val)
    {
        return _Val;
    }

    internal static unsafe std.hr* bvm(std.hr* _Val)
    {
        return _Val;
    }

    internal static unsafe sbyte** bvo(sbyte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void bvp(sbyte** _Obj, sbyte** value)
    {
        *_Obj = *value;
    }

    internal static unsafe void bvq(std._Container_base0* self, std._Container_base0* other)
    {
    }

    internal static unsafe void bvr(std.dx* self, std.dx* _Right)
    {
    }

    internal static unsafe void bur(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Relative-tolerance equality test: the difference must be at most 1e-5 times the larger
    /// magnitude. Example: 100 and 100.0005 differ by 0.0005, within 0.001, so true. Two zeros also
    /// compare equal, since 0 &lt;= 0.
    /// </summary>
    internal static bool bvu(double v1, double v2)
    {
        const double epsilon = 1e-5;
        return Math.Abs(v1 - v2) <= epsilon * Math.Max(Math.Abs(v1), Math.Abs(v2));
    }

    /// <summary>
    /// Finds the first result with variableTypeId in each point and returns p1's value minus p2's.
    /// It returns the -1e+31 marker if either point has no such result, or if either value matches
    /// the marker. Example: 12.5 and 10 give 2.5.
    /// </summary>
    internal static double bvv(Velroren.Production.EngineService.Simulation.PointResult p1, Velroren.Production.EngineService.Simulation.PointResult p2, int variableTypeId)
    {
        Velroren.Production.EngineService.Simulation.Result r1 = null;
        using (IEnumerator<Velroren.Production.EngineService.Simulation.Result> enumerator = p1.results.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Velroren.Production.EngineService.Simulation.Result r = enumerator.Current;
                if (r.variable_type_id == variableTypeId)
                {
                    r1 = r;
                    break;
                }
            }
        }

        Velroren.Production.EngineService.Simulation.Result r2 = null;
        using (IEnumerator<Velroren.Production.EngineService.Simulation.Result> enumerator = p2.results.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Velroren.Production.EngineService.Simulation.Result r = enumerator.Current;
                if (r.variable_type_id == variableTypeId)
                {
                    r2 = r;
                    break;
                }
            }
        }

        if ((r1 != null) && (r2 != null))
        {
            double v1 = (double)r1.value;
            double v2 = (double)r2.value;
            // Both values are checked against the marker with bvu rather than ==, so a value that
            // only nearly equals -1e+31 is also treated as the marker.
            if ((!bvu(v1, -1e+31) && (!bvu(v2, -1e+31))))
                return v1 - v2;
            else 
                return -1e+31;
        }
        else 
            return -1e+31;
    }

    /// <summary>
    /// Returns the largest value for variableTypeId among point results whose locator is 0. It
    /// starts from the -1e+31 marker, so if no point or result matches, the marker itself is
    /// returned, and only values above it can replace it.
    /// </summary>
    internal static double bvw(Velroren.Production.EngineService.Simulation.EquipmentResults equip_results, int variableTypeId)
    {
        double max = -1e+31;
        using (IEnumerator<Velroren.Production.EngineService.Simulation.PointResult> enumerator = equip_results.point_results.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Velroren.Production.EngineService.Simulation.PointResult p = enumerator.Current;
                // Only point results whose locator casts to 0 are considered; all others are
                // skipped whole.
                if ((uint)p.locator == 0)
                {
                    using (IEnumerator<Velroren.Production.EngineService.Simulation.Result> enumerator2 = p.results.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            Velroren.Production.EngineService.Simulation.Result r = enumerator2.Current;
                            if ((r.variable_type_id == variableTypeId) && ((double)r.value > max))
                                max = (double)r.value;
                        }
                    }
                }
            }
        }
        return max;
    }

    /// <summary>
    /// Returns the id of the first catalog entry whose name equals name exactly (ordinal and
    /// case-sensitive), or 0 if none matches. The result 0 cannot tell "not found" apart from an
    /// entry whose id really is 0.
    /// </summary>
    internal static int bvx(IList<Velroren.Production.EngineService.Simulation.VariableType> variable_catalog, string name)
    {
        using (IEnumerator<Velroren.Production.EngineService.Simulation.VariableType> enumerator = variable_catalog.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Velroren.Production.EngineService.Simulation.VariableType var_type = enumerator.Current;
                if (var_type.name == name)
                    return var_type.id;
            }
        }
        return 0;
    }


    /// <summary>
    /// Forwards to clm by a plain pointer cast, so the receiver layout must start with the
    /// MessageReceiver part.
    /// </summary>
    internal static unsafe void bwp(Velroren.Production.Engineering.EngineService.Client_CLR.NativeMessageReceiver* self)
    {
        clm((Velroren_NS.EngineService_NS.Client_NS.MessageReceiver*)self);
    }

    /// <summary>
    /// True when the slot holds a non-null service pointer. cbn, cia and cim are the same checks
    /// for the other slot types.
    /// </summary>
    internal static unsafe bool bwt(std.it* self)
    {
        var hasValue = *(long*)self != 0L ? (byte)1 : default;
        return hasValue != 0;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService* bwu(std.it* self)
    {
        return *(Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService**)self;
    }

    internal static unsafe std.it* bqj(std.it* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Move-assignment between slots: takes _Right's pointer, zeroes _Right, then passes the
    /// pointer to bxg for self. The self check matters, because with one slot, zeroing _Right first
    /// would wipe the pointer before bxg saw it. cbp, cic and cio follow the same steps.
    /// </summary>
    internal static unsafe std.it* bwz(std.it* self, std.it* _Right)
    {
        if (self != _Right)
        {
            var service = *(Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService**)_Right;
            *(long*)_Right = default;
            bxg(self, service);
        }
        return self;
    }

    internal static unsafe std.it* bxa(std.it* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Encodes the request to Avro binary using the request's own schema and returns a copy of the
    /// stream's bytes; an empty request still yields its encoded form. cbr and cir do the same for
    /// the other request types.
    /// </summary>
    internal static byte[] bxd(Velroren.Production.EngineService.FieldPlannerRequestMessage request)
    {
        MemoryStream stream = new MemoryStream();
        Avro.IO.BinaryEncoder encoder = new Avro.IO.BinaryEncoder(stream);
        new Avro.Specific.SpecificDefaultWriter(request.Schema).Write(request, encoder);
        stream.Flush();
        return stream.ToArray();
    }

    internal static unsafe std.dz* bxe(std.dz* _Val)
    {
        return _Val;
    }

    internal static unsafe void bxf(std.gn* _Left, std.gn* _Right)
    {
    }

    internal static unsafe byte* bxh(std.dz* self)
    {
        return *(byte**)self;
    }

    /// <summary>
    /// Starts the pair slot empty by zeroing its stored pointer; the tag adds nothing.
    /// </summary>
    internal static unsafe std.jd* bxi(std.jd* self, std._Zero_then_variadic_args_t tag)
    {
        *(long*)self = default;
        return self;
    }

    internal static unsafe std.it* bxj(std.it* _Val)
    {
        return _Val;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService* bxl(Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService** _Val, Velroren_NS.EngineService_NS.Client_NS.FieldPlannerService** _New_val)
    {
        var previous = *_Val;
        *(long*)_Val = *(long*)_New_val;
        return previous;
    }

    internal static int bxn(ulong s)
    {
        return (int)s;
    }

    /// <summary>
    /// Range check for narrowing ulong to int: values up to int.MaxValue are in range and larger
    /// ones are a positive overflow. Example: 2147483648 gives cPosOverflow. bxq is identical, and
    /// bxn does the unchecked cast.
    /// </summary>
    internal static boost.numeric.range_check_result bxp(ulong s)
    {
        boost.numeric.range_check_result result = (s <= int.MaxValue) ? boost.numeric.range_check_result.cInRange : boost.numeric.range_check_result.cPosOverflow;
        return result;
    }

    internal static boost.numeric.range_check_result bxq(ulong s)
    {
        boost.numeric.range_check_result result = (s <= int.MaxValue) ? boost.numeric.range_check_result.cInRange : boost.numeric.range_check_result.cPosOverflow;
        return result;
    }

    /// <summary>
    /// int.MaxValue, the bound used by bxp and bxq. bxs returns the same value.
    /// </summary>
    internal static int bxr()
    {
        return 2147483647;
    }

    internal static int bxs()
    {
        return 2147483647;
    }

    internal static unsafe byte** bxu(byte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe byte* bxw(byte** _Val, void** _New_val)
    {
        var previous = *_Val;
        *(long*)_Val = *(long*)_New_val;
        return previous;
    }

    internal static unsafe std.gn* bxx(std.gn* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* @new(ulong size, void* _Where, f.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe std.gn* bxy(std.gn* self)
    {
        return self;
    }

    /// <summary>
    /// Compares the two pointed-to ints by value, not the pointers.
    /// </summary>
    internal static unsafe bool byf(int* _Left, int* _Right)
    {
        return *_Left == *_Right ? true : false;
    }

    internal static int byg()
    {
        return -1;
    }

    internal static unsafe byte* byj(byte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Stores a 64-bit tick count as the duration's only field, and bys reads it back unchanged.
    /// </summary>
    internal static unsafe std.chrono.dr* byk(std.chrono.dr* self, long* _Val)
    {
        *(long*)self = *_Val;
        return self;
    }

    internal static unsafe long bys(std.chrono.dr* self)
    {
        return *(long*) self;
    }

    internal static unsafe void byu(std.eq* self, AVRO_NS.AttachmentFile* _Val)
    {
        byv(self, _Val);
    }

    internal static unsafe AVRO_NS.MessageItem* byz(std.es* self)
    {
        return *(AVRO_NS.MessageItem**)self;
    }

    internal static unsafe void bzb(std.eq* self, AVRO_NS.AttachmentFile* first, AVRO_NS.AttachmentFile* last)
    {
    }

    /// <summary>
    /// Reports ulong.MaxValue / 56 as the maximum element count, matching the guard in brt and bsa.
    /// </summary>
    internal static unsafe ulong bze(std.eq* self)
    {
        return 329406144173384850UL;
    }

    internal static unsafe void bzj(std.eq* self, AVRO_NS.AttachmentFile* _First, AVRO_NS.AttachmentFile* _Last, AVRO_NS.AttachmentFile* _Dest)
    {
        bzy(_First, _Last, _Dest, (std.fa*)self);
    }

    internal static unsafe ulong bzk(std.fa* allocator)
    {
        return 329406144173384850;
    }

    internal static unsafe void bzl(std.eq* self, AVRO_NS.AttachmentFile* _First, AVRO_NS.AttachmentFile* _Last, AVRO_NS.AttachmentFile* _Dest, std.bo tag)
    {
        bzy(_First, _Last, _Dest, (std.fa*)self);
    }

    internal static unsafe AVRO_NS.AttachmentFile* bzn(AVRO_NS.AttachmentFile* _Arg)
    {
        return _Arg;
    }

    internal static unsafe AVRO_NS.AttachmentFile* bzo(AVRO_NS.AttachmentFile* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void bzp(std.fa* allocator, AVRO_NS.AttachmentFile* _Ptr, AVRO_NS.AttachmentFile* value)
    {
        dhh(_Ptr, value);
    }

    internal static unsafe std.eq* bzr(std.eq* _Val)
    {
        return _Val;
    }

    internal static unsafe std.fa* bzs(std.fa* _Arg)
    {
        return _Arg;
    }

    internal static unsafe AVRO_NS.AttachmentFile* bzt(AVRO_NS.AttachmentFile** _Val, void** _New_val)
    {
        var previous = *_Val;
        *(long*)_Val = *(long*)_New_val;
        return previous;
    }

    internal static unsafe void bzx(std.fa* _Left, std.fa* _Right)
    {
    }

    internal static unsafe AVRO_NS.AttachmentFile* cab(std.eq* self, AVRO_NS.AttachmentFile* _First, AVRO_NS.AttachmentFile* _Last, AVRO_NS.AttachmentFile* _Dest)
    {
        return bzy(_First, _Last, _Dest, (std.fa*)self);
    }

    internal static unsafe std.fa* cac(std.fa* self)
    {
        return self;
    }

    internal static unsafe void cad(std.dz* self, byte* first, byte* last)
    {
    }

    /// <summary>
    /// Forwards value-initialisation of _Count bytes at _Dest to cam, viewing self as its
    /// allocator.
    /// </summary>
    internal static unsafe byte* cae(std.dz* self, byte* _Dest, ulong _Count, std._Value_init_tag tag)
    {
        return cam(_Dest, _Count, (std.gn*)self);
    }

    internal static ulong caf(int s)
    {
        return (ulong)s;
    }

    /// <summary>
    /// Range check for widening int to ulong: negative values are a negative overflow and
    /// everything else is in range. Example: -1 gives cNegOverflow and 0 gives cInRange. cai is
    /// identical, and caf does the cast.
    /// </summary>
    internal static boost.numeric.range_check_result cah(int s)
    {
        boost.numeric.range_check_result result = (s < 0) ? boost.numeric.range_check_result.cNegOverflow : boost.numeric.range_check_result.cInRange;
        return result;
    }

    internal static boost.numeric.range_check_result cai(int s)
    {
        boost.numeric.range_check_result result = (s < 0) ? boost.numeric.range_check_result.cNegOverflow : boost.numeric.range_check_result.cInRange;
        return result;
    }

    internal static unsafe AVRO_NS.AttachmentFile** caj(AVRO_NS.AttachmentFile** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void caq(std.dz* self, byte* _First, byte* _Last, byte* _Dest)
    {
        cax(_First, _Last, _Dest, (std.gn*)self);
    }

    /// <summary>
    /// Reports long.MaxValue as the maximum size for the byte container. cau reports ulong.MaxValue
    /// for its allocator.
    /// </summary>
    internal static unsafe ulong car(std.dz* self)
    {
        return 9223372036854775807UL;
    }

    internal static unsafe void cas(std.dz* self, byte* _First, byte* _Last, byte* _Dest, std.bo tag)
    {
        cax(_First, _Last, _Dest, (std.gn*)self);
    }

    internal static unsafe ulong cau(std.gn* allocator)
    {
        return 18446744073709551615;
    }

    internal static unsafe byte* caz(byte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe byte* cbb(byte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void cbc(std.gn* allocator, byte* _Ptr, byte* value)
    {
        *_Ptr = *value;
    }

    internal static unsafe void* @new(ulong size, void* _Where, q.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe std.dx* cbd(std.dx* _Val)
    {
        return _Val;
    }

    internal static unsafe void cbe(std.fd* _Left, std.fd* _Right)
    {
    }

    /// <summary>
    /// Move step for equal allocators: bvj runs on self before bvt takes over _Right's contents.
    /// </summary>
    internal static unsafe void cbf(std.dx* self, std.dx* _Right, std._Equal_allocators tag)
    {
        bvj(self);
        bvt(self, _Right);
    }

    /// <summary>
    /// Assignment that skips the case where self and _Right are the same object, so bvj never runs
    /// on the source before bvt reads it.
    /// </summary>
    internal static unsafe std.dx* cbg(std.dx* self, std.dx* _Right)
    {
        if (self != _Right)
        {
            bvj(self);
            bvt(self, _Right);
        }
        return self;
    }

    /// <summary>
    /// Wraps text as an Error-severity message item with source UnknownService and context 0, for
    /// adding to a failure response.
    /// </summary>
    internal static Velroren.Production.EngineService.MessageItem cbl(string str)
    {
        Velroren.Production.EngineService.MessageItem item = new Velroren.Production.EngineService.MessageItem();
        item.message = str;
        item.source = Velroren.Production.EngineService.MessageSource.UnknownService;
        item.source_context = 0;
        item.severity = Velroren.Production.EngineService.MessageType.ES_ERROR;
        return item;
    }

    /// <summary>
    /// Converts the native string with buc, then wraps it through the string overload.
    /// </summary>
    internal static unsafe Velroren.Production.EngineService.MessageItem cbl(std.dx* str)
    {
        return cbl(buc(str));
    }

    /// <summary>
    /// Starts a failure response: success is false and the message list is empty but non-null, so
    /// callers can add cbl items directly.
    /// </summary>
    internal static Velroren.Production.EngineService.Simulation.SimulationResponseMessage cbm()
    {
        Velroren.Production.EngineService.Simulation.SimulationResponseMessage results = new Velroren.Production.EngineService.Simulation.SimulationResponseMessage();
        results.messages = new Velroren.Production.EngineService.Messages();
        results.messages.items = new List<Velroren.Production.EngineService.MessageItem>();
        results.success = false;
        return results;
    }

    internal static unsafe bool cbn(std.iq* self)
    {
        var hasValue = *(long*)self != 0L ? (byte)1 : default;
        return hasValue != 0;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService* cbo(std.iq* self)
    {
        return *(Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService**)self;
    }

    internal static unsafe std.iq* bqh(std.iq* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe std.iq* cbp(std.iq* self, std.iq* _Right)
    {
        if (self != _Right)
        {
            var service = *(Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService**)_Right;
            *(long*)_Right = default;
            cbt(self, service);
        }
        return self;
    }

    internal static unsafe std.iq* cbq(std.iq* _Arg)
    {
        return _Arg;
    }

    internal static byte[] cbr(Velroren.Production.EngineService.Simulation.SimulationRequestMessage request)
    {
        MemoryStream stream = new MemoryStream();
        Avro.IO.BinaryEncoder encoder = new Avro.IO.BinaryEncoder(stream);
        new Avro.Specific.SpecificDefaultWriter(request.Schema).Write(request, encoder);
        stream.Flush();
        return stream.ToArray();
    }

    internal static unsafe std.jh* cbu(std.jh* self, std._Zero_then_variadic_args_t tag)
    {
        *(long*)self = default;
        return self;
    }

    internal static unsafe std.iq* cbv(std.iq* _Val)
    {
        return _Val;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService* cbw(Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService** _Val, Velroren_NS.EngineService_NS.Client_NS.NetworkSimulationService** _New_val)
    {
        var previous = *_Val;
        *(long*)_Val = *(long*)_New_val;
        return previous;
    }

    internal static unsafe void* @new(ulong size, void* _Where, w.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void* @new(ulong size, void* _Where, n.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Releases the exception_ptr's hold through the runtime's destroy routine.
    /// </summary>
    internal static unsafe void cbx(std.exception_ptr* self)
    {
        __ExceptionPtrDestroy(self);
    }

    /// <summary>
    /// Assignment of exception_ptr: copies _Rhs into self through the runtime's copy routine and
    /// returns self.
    /// </summary>
    [SpecialName()]
    internal static unsafe std.exception_ptr* cby(std.exception_ptr* self, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }

    /// <summary>
    /// Copies only the first 8 bytes of the iterator base from _Right.
    /// </summary>
    internal static unsafe std._Iterator_base12* cca(std._Iterator_base12* self, std._Iterator_base12* _Right)
    {
        *(long*)self = *(long*)_Right;
        return self;
    }

    [SpecialName()]
    internal static unsafe std.lq* ccf(std.lq* self, std.lq* other)
    {
        return self;
    }

    internal static unsafe boost.optional_ns.in_place_init_t* ccr(boost.optional_ns.in_place_init_t* self, boost.optional_ns.in_place_init_t.init_tag tag)
    {
        return self;
    }

    internal static unsafe boost.optional_ns.in_place_init_if_t* ccs(boost.optional_ns.in_place_init_if_t* self, boost.optional_ns.in_place_init_if_t.init_tag tag)
    {
        return self;
    }

    internal static unsafe void cdp(boost.mb* self)
    {
        cef((boost.optional_detail.mn*)self);
    }

    /// <summary>
    /// Release: returns the held char buffer and zeroes the slot, so the caller takes it over. cds
    /// only peeks without releasing.
    /// </summary>
    internal static unsafe sbyte* cdr(msclr.interop.details.me* self)
    {
        sbyte* buffer = *(sbyte**)self;
        *(long*)self = default;
        return buffer;
    }

    internal static unsafe sbyte* cds(msclr.interop.details.me* self)
    {
        return *(sbyte**)self;
    }

    /// <summary>
    /// Frees the held buffer through ckz; the slot is not zeroed here.
    /// </summary>
    internal static unsafe void cdt(msclr.interop.details.me* self)
    {
        ckz(*(void**)self);
    }

    /// <summary>
    /// Unlike btw, passes _size to cla as given, with no doubling, because these are narrow chars.
    /// </summary>
    internal static unsafe msclr.interop.details.me* cdu(msclr.interop.details.me* self, ulong _size)
    {
        *(void**)self = cla(_size);
        return self;
    }

    internal static unsafe void cdv(boost.optional_detail.mn* self)
    {
        cef(self);
    }

    internal static unsafe boost.exception_detail.error_info_container* cdw(boost.exception_detail.ly* self)
    {
        return *(boost.exception_detail.error_info_container**)self;
    }

    /// <summary>
    /// Copy step: hands x's error_info_container pointer to ceh for self.
    /// </summary>
    internal static unsafe boost.exception_detail.ly* cdx(boost.exception_detail.ly* self, boost.exception_detail.ly* x)
    {
        ceh(self, *(boost.exception_detail.error_info_container**)x);
        return self;
    }

    internal static unsafe boost.exception_detail.ly* cdz(boost.exception_detail.ly* self)
    {
        *(long*)self = default;
        return self;
    }

    /// <summary>
    /// Runs ccj on the locale, then frees its 16-byte block only when bit 0 of flags is set, and
    /// returns self either way.
    /// </summary>
    internal static unsafe void* cec(std.locale* self, uint flags)
    {
        ccj(self);
        if ((flags & 1) != 0)
        {
            delete(self, 16);
        }
        return self;
    }

    internal static unsafe void ced(std.oa* self)
    {
    }

    internal static unsafe void cee(std.od* self)
    {
    }

    internal static unsafe std.oi* cei(std.lr* self)
    {
        return (std.oi*)self;
    }

    internal static unsafe void cem(std.od._Bxty* self)
    {
    }

    internal static unsafe std.oi* cer(std.oa* self)
    {
        return (std.oi*)self;
    }

    internal static unsafe std.oi* dhm(std.lr* self)
    {
        return (std.oi*)self;
    }

    internal static unsafe void ces(std.lr* self, std.lr* _Right)
    {
    }

    internal static unsafe std.oi* cew(std.oi* self, std.oi* _Al)
    {
        return self;
    }

    internal static unsafe void cey(char* _Left, char* _Right)
    {
        *_Left = *_Right;
    }

    internal static unsafe std.locale* cez(boost.optional_detail.oz* self)
    {
        return (std.locale*)self;
    }

    internal static unsafe std.oi* dhn(std.oa* self)
    {
        return (std.oi*)self;
    }

    /// <summary>
    /// Reports long.MaxValue minus 1 as the string's maximum length.
    /// </summary>
    internal static unsafe ulong cfa(std.lr* self)
    {
        return 9223372036854775806;
    }

    internal static unsafe char* cfb(std.oi* self, ulong _Count)
    {
        if ((_Count > 9223372036854775807))
        {
            bmx();
        }
        ulong bytes = (_Count * 2);
        var memory = bytes >= 4096 ? bmy(bytes) : bytes != 0 ? (void*)@new(bytes) : null;
        return (char*)memory;
    }

    internal static unsafe void* cfc(boost.optional_detail.oz* self)
    {
        return self;
    }

    internal static unsafe ulong cfd(std.oi* allocator)
    {
        return 9223372036854775807;
    }

    internal static unsafe std.oi* cfg(std.oi* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void cfi(char** _Obj)
    {
    }

    internal static unsafe void cfj(char** _Obj, char** value)
    {
        *_Obj = *value;
    }

    internal static unsafe char* cfk(char* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.od* cfl(std.od* _Val)
    {
        return _Val;
    }

    internal static unsafe void cfm(char** _Obj, char** value)
    {
        *_Obj = *value;
    }

    internal static unsafe std.od* cfn(std.od* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Size-only form of cfb's guard. For example, 10 gives 20.
    /// </summary>
    internal static ulong cfo(ulong _Count)
    {
        if ((_Count > 9223372036854775807))
        {
            bmx();
        }
        return _Count * 2;
    }

    /// <summary>
    /// Zeroes the first 8 bytes of the wide buffer union and returns it.
    /// </summary>
    internal static unsafe std.od._Bxty* cgh(std.od._Bxty* self)
    {
        *(long*)self = default;
        return self;
    }

    internal static unsafe std.oi* cgj(std.oi* _Arg)
    {
        return _Arg;
    }

    internal static unsafe char** cgk(char** _Val)
    {
        return _Val;
    }

    internal static unsafe void* cgl(char** _It)
    {
        return _It;
    }

    internal static unsafe char** cgm(char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe char** cgn(char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.locale* cgx(boost.optional_detail.oz* self)
    {
        return (std.locale*)self;
    }

    /// <summary>
    /// The optional's first byte is the flag; any nonzero value counts as set.
    /// </summary>
    internal static unsafe bool cgy(boost.optional_detail.mn* self)
    {
        return *(byte*)self != 0;
    }

    internal static unsafe std.locale* dho(boost.optional_detail.oz* self)
    {
        return (std.locale*)self;
    }

    internal static unsafe void* dhp(boost.optional_detail.oz* self)
    {
        return self;
    }

    /// <summary>
    /// Assignment forwards to chk on the optional's base view and returns self.
    /// </summary>
    [SpecialName()]
    internal static unsafe boost.mb* chj(boost.mb* self, boost.mb* other)
    {
        chk((boost.optional_detail.mn*)self, (boost.optional_detail.mn*)other);
        return self;
    }

    /// <summary>
    /// Runs cme, then frees the 8-byte block only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* cht(Velroren_NS.EngineService_NS.Client_NS.ProcessManagerLauncher* self, uint flags)
    {
        cme(self);
        if ((flags & 1) != 0)
        {
            delete(self, 8);
        }
        return self;
    }

    internal static unsafe void* @new(ulong size, void* _Where, k.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe bool cia(std.ir* self)
    {
        var hasValue = *(long*)self != 0L ? (byte)1 : default;
        return hasValue != 0;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService* cib(std.ir* self)
    {
        return *(Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService**)self;
    }

    internal static unsafe std.ir* bqi(std.ir* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe std.ir* cic(std.ir* self, std.ir* _Right)
    {
        if (self != _Right)
        {
            var service = *(Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService**)_Right;
            *(long*)_Right = default;
            cie(self, service);
        }
        return self;
    }

    internal static unsafe std.ir* cid(std.ir* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.jf* cif(std.jf* self, std._Zero_then_variadic_args_t tag)
    {
        *(long*)self = default;
        return self;
    }

    internal static unsafe std.ir* cig(std.ir* _Val)
    {
        return _Val;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService* cih(Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService** _Val, Velroren_NS.EngineService_NS.Client_NS.SingleBranchSimulationService** _New_val)
    {
        var previous = *_Val;
        *(long*)_Val = *(long*)_New_val;
        return previous;
    }

    internal static unsafe void* @new(ulong size, void* _Where, p.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe bool cim(std.ip* self)
    {
        var hasValue = *(long*)self != 0L ? (byte)1 : default;
        return hasValue != 0;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService* cin(std.ip* self)
    {
        return *(Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService**)self;
    }

    internal static unsafe std.ip* bqg(std.ip* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe std.ip* cio(std.ip* self, std.ip* _Right)
    {
        if (self != _Right)
        {
            var service = *(Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService**)_Right;
            *(long*)_Right = default;
            cis(self, service);
        }
        return self;
    }

    internal static unsafe std.ip* cip(std.ip* _Arg)
    {
        return _Arg;
    }

    internal static byte[] cir(Velroren.Production.EngineService.WellOptimizerRequestMessage request)
    {
        MemoryStream stream = new MemoryStream();
        Avro.IO.BinaryEncoder encoder = new Avro.IO.BinaryEncoder(stream);
        new Avro.Specific.SpecificDefaultWriter(request.Schema).Write(request, encoder);
        stream.Flush();
        return stream.ToArray();
    }

    internal static unsafe std.jj* cit(std.jj* self, std._Zero_then_variadic_args_t tag)
    {
        *(long*)self = default;
        return self;
    }

    internal static unsafe std.ip* ciu(std.ip* _Val)
    {
        return _Val;
    }

    internal static unsafe Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService* civ(Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService** _Val, Velroren_NS.EngineService_NS.Client_NS.WellOptimizerService** _New_val)
    {
        var previous = *_Val;
        *(long*)_Val = *(long*)_New_val;
        return previous;
    }

    internal static unsafe void* @new(ulong size, void* _Where, i.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Always throws, carrying both the exception that stopped module load and the one raised while
    /// cleaning up.
    /// </summary>
    internal static void ciw(Exception innerException, Exception nestedException)
    {
        throw new d.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Always throws a ModuleLoadException with the given message. The overload below also chains
    /// an inner exception.
    /// </summary>
    internal static void cix(string errorMessage)
    {
        throw new d.ModuleLoadException(errorMessage);
    }

    internal static void cix(string errorMessage, Exception innerException)
    {
        throw new d.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Registers handler with the ModuleUninitializer through AddHandler. cju uses it to hook cjz.
    /// </summary>
    internal static void ciy(EventHandler handler)
    {
        d.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    #endregion

    /// <summary>
    /// Returns false while __scrt_native_dllmain_reason is 0 or 1, and true for any other value.
    /// </summary>
    internal static bool __scrt_is_safe_for_managed_code()
    {
        switch (__scrt_native_dllmain_reason)
        {
        case 0:
        case 1:
            return false;
        default:
            return true;
        }
    }

    /// <summary>
    /// Returns 0 whatever cookie is passed.
    /// </summary>
    [SecuritySafeCritical()]
    internal unsafe static int cjc(void* cookie)
    {
        GC.KeepAlive(0x7fffffff);

        return 0;
    }

    /// <summary>
    /// True when cjd holds and bhb is clear, or when cje holds, bhh is clear and native startup is
    /// still uninitialized.
    /// </summary>
    [SecuritySafeCritical()]
    internal unsafe static bool cjf()
    {
        return
            (cjd() && !bhb) ||
            (cje() && !bhh && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized) ? true : false;
    }

    internal static bool cjg()
    {
        return bgz;
    }

    /// <summary>
    /// Resets bhd to 0, which makes cjz ignore further unload events.
    /// </summary>
    internal static void cji()
    {
        bhd = 0;
    }

    /// <summary>
    /// Clears the once-flag, so cjz can run its work again once bhd is nonzero.
    /// </summary>
    internal static void cjj()
    {
        bgu = 0;
    }

    internal static void cjk()
    {
        bhf = false;
    }

    internal static void cjl()
    {
        bhg = d.Progress.NotStarted;
    }

    internal static void cjm()
    {
        bgw = d.Progress.NotStarted;
    }

    internal static void cjn()
    {
        bhi = d.Progress.NotStarted;
    }

    internal static void cjo()
    {
        bgy = d.Progress.NotStarted;
    }

    /// <summary>
    /// Sets the failure text held in the message handle before cjh runs, so if cjh throws, the cke
    /// read in ckd reports this text.
    /// </summary>
    [SecuritySafeCritical()]
    internal unsafe static void cjq(d.LanguageSupport* self)
    {
        ckf((sw*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        cjh();
    }

    /// <summary>
    /// Sets the failure text for the registration step, then registers cjz for module unload
    /// through ciy.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal unsafe static void cju(d.LanguageSupport* self)
    {
        ckf((sw*)self, "The C++ module failed to load during registration for the unload events.\n");
        ciy(cjz);
    }

    [SecurityCritical()]
    internal static void cjw()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Exit callback: runs _exit_callback and clears bhb. If bhe is set, it also runs _cexit,
    /// returns native startup to uninitialized and clears bhe. Finally it clears bhh. Returns 0.
    /// </summary>
    [SecurityCritical()]
    internal unsafe static int cjx(void* cookie)
    {
        _exit_callback();
        bhb = false;

        if (bhe)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            bhe = false;
        }

        bhh = false;

        return 0;
    }

    /// <summary>
    /// Unload handler. Work runs only when bhd is nonzero and the swap on bgu is the first, so
    /// repeated events do nothing. It decrements bhc and runs the app exit callback, and runs cjy
    /// only when the count reaches 0. Example: with bhc at 2 the callback runs but cjy does not.
    /// </summary>
    [SecurityCritical()]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [PrePrepareMethod()]
    internal static void cjz(object sender, EventArgs e)
    {
        if ((bhd != 0) && (Interlocked.Exchange(ref bgu, 1) == 0))
        {
            var lastReference = Interlocked.Decrement(ref bhc) == 0 ? true : false;
            cjw();
            if (lastReference)
            {
                cjy();
            }
        }
    }

    /// <summary>
    /// Undoes ckd's increment after a failed load: decrements bhc, runs the exit callback and, at
    /// zero, cjy. Any exception here is rethrown by ciw together with innerException, so neither
    /// failure is lost.
    /// </summary>
    [SecurityCritical()]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [DebuggerStepThrough()]
    internal unsafe static void cka(d.LanguageSupport* self, Exception innerException)
    {
        try
        {
            var lastReference = Interlocked.Decrement(ref bhc) == 0 ? true : false;
            cjw();
            if (lastReference)
            {
                cjy();
            }
        }
        catch (Exception ex)
        {
            ciw(innerException, ex);
        }
    }

    /// <summary>
    /// Allocates the message handle through ckh. ckc frees it through ckg, so the two bracket every
    /// cke or ckf use.
    /// </summary>
    [SecurityCritical()]
    internal unsafe static d.LanguageSupport* ckb(d.LanguageSupport* self)
    {
        ckh((sw*)self);

        return self;
    }

    [SecurityCritical()]
    internal unsafe static void ckc(d.LanguageSupport* self)
    {
        ckg((sw*)self);
    }

    /// <summary>
    /// Load sequence. It sets the default failure text, increments bhc, then runs cjv. The
    /// increment sits in a finally of a constrained region, so it cannot be split from setting
    /// incremented. On failure it rolls back through cka only when the increment happened, then
    /// throws a ModuleLoadException with whatever text the last ckf stored.
    /// </summary>
    [SecurityCritical()]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [DebuggerStepThrough()]
    internal unsafe static void ckd(d.LanguageSupport* self)
    {
        bool incremented = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            ckf((sw*)self, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // Done inside finally so that a thread abort cannot fall between the increment and
                // recording it; otherwise cka would decrement a count that was never raised, or
                // skip one that was.
                Interlocked.Increment(ref bhc);
                incremented = true;
            }
            cjv(self);
        }
        catch (Exception ex)
        {
            if (incremented)
            {
                cka(self, ex);
            }
            // cke reads the text at the moment of failure, so steps such as cjq and cju that set
            // their own text decide the message shown.
            cix(cke((sw*)self), ex);
        }
    }

    /// <summary>
    /// The first 8 bytes of sw hold a GCHandle as an integer. This turns it back into a handle and
    /// returns its target as a string, so the handle must have been made by ckh and not yet freed
    /// by ckg.
    /// </summary>
    [SecuritySafeCritical()]
    internal unsafe static string cke(sw* self)
    {
        IntPtr ptr = new IntPtr(*(long*)self);
        GCHandle handle = (GCHandle)ptr;
        return (string)handle.Target;
    }

    /// <summary>
    /// Replaces the handle's target with t. The handle keeps the string reachable until the next
    /// ckf or until ckg frees it.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal unsafe static sw* ckf(sw* self, string t)
    {
        IntPtr ptr = new IntPtr(*(long*)self);
        GCHandle handle = (GCHandle)ptr;
        handle.Target = (object)t;
        return self;
    }

    /// <summary>
    /// Frees the GCHandle and zeroes the slot. Calling it again would build a handle from 0.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal unsafe static void ckg(sw* self)
    {
        IntPtr ptr = new IntPtr(*(long*)self);
        GCHandle handle = (GCHandle)ptr;
        handle.Free();
        *(long*)self = default;
    }

    /// <summary>
    /// Allocates a normal GCHandle whose target starts as null and stores it in the first 8 bytes,
    /// so cke returns null until ckf sets text.
    /// </summary>
    [SecuritySafeCritical()]
    [DebuggerStepThrough()]
    internal unsafe static sw* ckh(sw* self)
    {
        IntPtr ptr = (System.IntPtr)GCHandle.Alloc(null);
        *(void**)self = ptr.ToPointer();
        return self;
    }

    /// <summary>
    /// Widens count to ulong and forwards to the overload that takes a ulong count; a negative
    /// count would widen to a very large value.
    /// </summary>
    [SecurityCritical()]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal unsafe static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    /// <summary>
    /// Returns the GCHandle held in bjk boxed as a ValueType, or null while bjk is null.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal unsafe static ValueType ckj()
    {
        if (bjk != null)
        {
            IntPtr ptr = new IntPtr(bjk);
            return (ValueType)GCHandle.FromIntPtr(ptr);
        }

        return null;
    }

    /// <summary>
    /// Clears bjk first, then hands value to ckl.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal unsafe static void ckk(object value)
    {
        bjk = default;
        ckl(value);
    }

    /// <summary>
    /// True when ckm yields a lock object.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal unsafe static bool cko()
    {
        return ckm() != null ? true : false;
    }

    /// <summary>
    /// Adds a reference to the lock object. On first use it creates a new object through ckk and
    /// zeroes bjl, then increments, so the first caller leaves bjl at 1.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static void ckp()
    {
        if (!cko())
        {
            ckk(new object());
            bjl = 0;
        }
        ++bjl;
    }

    /// <summary>
    /// Drops a reference and calls ckn when bjl falls to 0. Calls must balance ckp, or the object
    /// is torn down early or never.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static void ckq()
    {
        --bjl;
        if (bjl == 0)
        {
            ckn();
        }
    }

    /// <summary>
    /// Enters the monitor on the lock object returned by ckm. cks exits it, and the two must pair
    /// on the same thread.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static void ckr()
    {
        Monitor.Enter(ckm());
    }

    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static void cks()
    {
        Monitor.Exit(ckm());
    }

    /// <summary>
    /// Enters the lock only if the object exists, and returns whether it did, so callers know
    /// whether to call cku.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static bool ckt()
    {
        bool result = false;
        if (cko())
        {
            ckr();
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Exits the lock only if the object exists, and returns whether it did.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static bool cku()
    {
        bool result = false;
        if (cko())
        {
            cks();
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Adds a lock-object reference and reports whether the object now exists. The two _initatexit
    /// methods require true.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static bool ckv()
    {
        ckp();
        return cko();
    }

    /// <summary>
    /// Counterpart of ckv: drops one lock-object reference through ckq.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static void ckw()
    {
        ckq();
    }

    /// <summary>
    /// Sets up the process exit list: a 256-byte unmanaged block of 32 eight-byte slots. Begin and
    /// end both hold its encoded address, so the list starts empty. Returns 1 on success, or 0 when
    /// ckv is false, in which case nothing is allocated.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal unsafe static int _initatexit_m()
    {
        bool expected = true;
        int result = 0;
        if (ckv() == expected)
        {
            // Allocated with AllocHGlobal, so it lives outside the garbage-collected heap and must
            // be released with the matching Marshal free call after decoding.
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            bji = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            bjm = bji;
            bjj = 32;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup as _initatexit_m, but for the app-domain list fields. It returns 1 even when ckv
    /// is false and no block was allocated.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal unsafe static int _initatexit_app_domain()
    {
        bool expected = true;
        if (ckv() == expected)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain =
                ((delegate*<void>*)EncodePointer(intPtr.ToPointer()));
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        return 1;
    }

    /// <summary>
    /// Returns the handle of the module that defines d.ThisModule; cky resolves method tokens
    /// against it.
    /// </summary>
    [DebuggerStepThrough()]
    internal static ModuleHandle ckx()
    {
        return typeof(d.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The argument carries a metadata method token, not a callable address. It is resolved in this
    /// module's metadata and turned into a real function pointer through GetFunctionPointer.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal unsafe static delegate*<void*> cky(delegate*<void*> methodToken)
    {
        IntPtr ptr;
        RuntimeMethodHandle runtimeMethodHandle;
        runtimeMethodHandle = ckx().ResolveMethodHandle((int)(nint)methodToken);
        ptr = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)ptr.ToPointer();
    }
}
