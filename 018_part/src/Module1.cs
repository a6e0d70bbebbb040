internal partial class Module1 {
    /// <summary>
    /// FixedAddressValueType keeps this static at one address for its whole lifetime, so native
    /// code holding a pointer to it stays valid. Within this class only ResetVtablesProgress writes
    /// it, restoring the default b.Progress value.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress vtablesProgress;

    /// <summary>
    /// Zero until the first OnDomainUnload call gets past its checks. That call swaps in 1 with
    /// Interlocked.Exchange, so a later unload notification sees 1 and does nothing.
    /// ResetUnloadStarted puts it back to 0, which lets the unload path run once more.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int unloadStarted;

    /// <summary>
    /// Fixed-address progress value. ResetNativeProgress clears it to default(b.Progress), and
    /// nothing else in this class reads or writes it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress nativeProgress;

    /// <summary>
    /// OnDomainUnload does its cleanup only while this is nonzero, so an unload event that arrives
    /// while it is 0 is ignored entirely. ResetDomainInitialized clears it to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int domainInitialized;

    /// <summary>
    /// Fixed-address progress value that ResetPerProcessProgress clears to default(b.Progress). It
    /// is kept separate from perAppDomainProgress, so resetting one leaves the other as it was.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress perProcessProgress;

    /// <summary>
    /// Plain bool flag at a fixed address. ResetNativeInitialized sets it back to false, and no
    /// method in this class sets it to true.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool nativeInitialized;

    /// <summary>
    /// Fixed-address progress value for the app-domain stage. ResetPerAppDomainProgress restores it
    /// to default(b.Progress) without touching the other progress fields.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress perAppDomainProgress;

    /// <summary>
    /// Encoded pointer one past the last stored entry of the app-domain exit list.
    /// _initatexit_app_domain sets it equal to the begin pointer, which means the list is empty.
    /// Like the begin pointer it is kept only in EncodePointer form, so it must go through
    /// DecodePointer before any address arithmetic, as _atexit_helper does for the list it is
    /// given.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// When non-null, holds a GCHandle value stored as a raw pointer. GetLockHandle turns it back
    /// into a boxed GCHandle with GCHandle.FromIntPtr. SetLockObject clears it to null before
    /// passing the new object to rp.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* lockHandle;

    /// <summary>
    /// Reference count for the lock object. AddLockReference resets it to 0 when no lock object
    /// exists and then adds 1, so the first reference gives 1. RemoveLockReference subtracts 1 and
    /// calls rr when the count reaches exactly 0. Both updates are plain reads and writes, not
    /// Interlocked operations.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int lockCount;

    /// <summary>
    /// Capacity of the app-domain exit list, counted in entries rather than bytes. It starts at 32,
    /// which at 4 bytes per entry matches the 128-byte block _initatexit_app_domain allocates.
    /// _atexit_helper compares it with the number of stored entries to decide when to grow the
    /// block.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Encoded start address of the app-domain exit list block allocated with AllocHGlobal.
    /// _atexit_helper may move the block when it grows, so this value must be replaced with the new
    /// encoded address whenever that happens, never cached in decoded form.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Windows API that reverses EncodePointer. Every exit-list pointer in this class is stored
    /// encoded, so _atexit_helper decodes begin and end before doing arithmetic and re-encodes them
    /// after writing. The ReliabilityContract declares the call usable inside constrained execution
    /// regions without corrupting state.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Counterpart of DecodePointer. The stored value differs from the raw address, so a list
    /// pointer read without decoding is not a usable address. Both _initatexit functions encode the
    /// freshly allocated block before storing it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    /// <summary>
    /// ThisCall passes the first argument as the C++ instance pointer, so on each ThisCall import
    /// here the leading pointer parameter is the object the native member function runs on.
    /// SetLastError makes the marshaller capture the Win32 last-error value after the call, where
    /// Marshal.GetLastWin32Error can read it. FillUnitsOrMultipliers and GetUnitAndMultiplier
    /// compare the code returned here with the requested code.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetUnitCode(OFM_UNIT* unit);

    /// <summary>
    /// Several imports share one signature and differ only by a numeric suffix: the
    /// Get/SetFieldDouble, Int, Option, Text and String families. C# needs distinct names for them,
    /// and the number alone does not say which native member is reached. A caller must keep using
    /// the exact numbered declaration it relies on, not a neighbour with the same shape.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double GetFieldDouble1(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldDouble1(COfmField* field, double value);

    /// <summary>
    /// GetUnitAndMultiplier passes the mode returned here straight into GetMultiplierName for the
    /// same multiplier list, so the name produced follows whatever mode the list currently has.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CMultiplier.eMultiplierMode GetMultiplierMode(CMultiplier* multipliers);

    /// <summary>
    /// GetFieldTableType switches on the value returned here. It handles kinds 0 through 7 and
    /// leaves any other value at its fallback of 8. CanAcceptTableTypeForDictionary switches its
    /// tableType argument with the same case grouping: 0 together with 7, then 1 through 6 one by
    /// one.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetTableKind(COfmTable* table);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CFacetItem* ConstructFacetItem(CFacetItem* item);

    /// <summary>
    /// One of the StdCall imports, where the callee pops its own arguments. Cdecl imports leave
    /// that to the caller. On 32-bit calls a mismatched convention leaves the stack pointer wrong
    /// after the call, so each declaration's convention has to match the native export.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPlex* CreatePlex(CPlex** head, uint count, uint size);

    /// <summary>
    /// AssignString has three overloads, taking a char pointer, a byte pointer or another ATL.q.
    /// Overload resolution chooses by the argument's pointer type, so an sbyte* argument and a
    /// char* argument reach different declarations.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* AssignString(ATL.q* str, char* text);

    /// <summary>
    /// C runtime bounded copy. destinationSize is the whole destination buffer in bytes and count
    /// is the most bytes to copy from source. The result is zero on success and a nonzero error
    /// code when the copy cannot be done.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int strncpy_s(sbyte* destination, uint destinationSize, sbyte* source, uint count);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateBlock(uint size);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreePlexChain(CPlex* plex);

    /// <summary>
    /// Takes a byte count, not an element count. The Serialize*Elements methods pass chunk * 4,
    /// which is at most 2147483644 bytes per call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ArchiveWrite(CArchive* archive, void* buffer, uint size);

    /// <summary>
    /// Returns the number of bytes actually read. The Serialize*Elements methods treat any value
    /// other than the requested count as a short read and raise an archive exception.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ArchiveRead(CArchive* archive, void* buffer, uint size);

    /// <summary>
    /// The element serializers call this with cause 3 and no file name when a read comes up short.
    /// Each caller still returns right after the call, so nothing more is read into the buffer even
    /// if control comes back.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxThrowArchiveException(int cause, sbyte* fileName);

    /// <summary>
    /// Used by SerializeNodeArray and SerializeDataArray on the loading side to get the element
    /// count before the array is resized. WriteArchiveCount is the storing-side partner, so the
    /// count sits at the same position in the stream whichever direction runs.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ReadArchiveCount(CArchive* archive);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteArchiveCount(CArchive* archive, uint count);

    /// <summary>
    /// MarshalAs U1 passes each bool as a single byte, matching a C++ bool. Without it the default
    /// marshalling would send a 4-byte Win32 BOOL. Most bool parameters and bool returns in this
    /// class carry the same attribute for that reason.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ValidateVariableSyntax(ATL.q* name, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool option1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool option2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool option3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CheckCalEq(int id, sbyte* text1, sbyte* text2);

    /// <summary>
    /// C runtime copy into a buffer of destinationSize bytes, terminator included. It returns zero
    /// on success and a nonzero error code when the source does not fit or a pointer is null.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int strcpy_s(sbyte* destination, uint destinationSize, sbyte* source);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CopyField(COfmField* field, COfmField* source);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyCalcVarNameDlg(CCalcVarNameDlg* dialog);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CCalcVarNameDlg* ConstructCalcVarNameDlg(CCalcVarNameDlg* dialog, CWnd* parent);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CreateEquation(HWND__* owner, sbyte* text1, sbyte* text2, int mode);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int EndWait();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ReParseAll(int mode);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int SetErrorCheck(int enabled);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void InitOfmCalcVariableHashTable();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCV(sbyte* name);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AccessDeleteParserRecords(sbyte* name, int id);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int StartWait();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CalcDependentVariable(sbyte* name, sbyte* buffer);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetNodeLabelFromEnum(EMainViewNodes node);

    /// <summary>
    /// The U1 return marshals a single native byte. Any nonzero byte reads as true, so only the low
    /// byte the native side sets matters.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool SendCmdMessage(COfmCmdMessage* message, uint command);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyCmdMessage(COfmCmdMessage* message);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COfmCmdMessage* ConstructCmdMessage(COfmCmdMessage* message);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ParseCalEq(sbyte* equation, int id);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBufferSetLength(ATL.ax* str, int length);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* AppendString(ATL.q* str, ATL.ax* other);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* AppendString(ATL.q* str, sbyte* text);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool RenameCalcVar(sbyte* oldName, sbyte* newName);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CompareString(ATL.q* str, sbyte* text);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* GetFieldString1(COfmField* field);

    /// <summary>
    /// FillUnitsOrMultipliers passes the dialog wrapper reinterpreted as ay*, so the sorted entries
    /// are written into storage at the start of the wrapper. GetUnitCount and GetUnitAt then read
    /// that same storage back.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetSortedUnits(COfmUnits* units, ay* list);

    /// <summary>
    /// FillUnitsOrMultipliers keeps the value returned here and hands it to a second call once
    /// sorting is done, so the list's sort type ends up as it was found.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COfmUnits.eSortType SetSortType(COfmUnits* units, COfmUnits.eSortType sortType);

    /// <summary>
    /// FillUnitsOrMultipliers calls this at each step instead of keeping one pointer: before
    /// changing the sort type, before sorting and before restoring. All three calls must refer to
    /// the same list for the restore to undo the change.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COfmUnits* GetOfmUnits();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldDouble2(COfmField* field, double value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldDouble3(COfmField* field, double value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt1(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt2(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt3(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt4(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldDouble4(COfmField* field, double value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt5(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldText1(COfmField* field, sbyte* text);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldText2(COfmField* field, sbyte* text);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldText3(COfmField* field, sbyte* text);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldText4(COfmField* field, sbyte* text);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt6(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt7(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt8(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt9(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int GetUnitMode();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt10(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt11(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt12(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt13(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldInt14(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetCalcVarUserClass(int id, sbyte* user, sbyte* varClass);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WriteParserDefinitionToXML(sbyte* value1, sbyte* value2, sbyte* value3, sbyte* value4, sbyte* value5, sbyte* value6);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DataTypeOfCalEq(sbyte* equation);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetDataTypeString(int dataType);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldText5(COfmField* field, sbyte* text);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FindFacet(az* facets, CFacetGroup.Type type, CFacetItem** item);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double GetFieldDouble2(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double GetFieldDouble3(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldInt1(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldInt2(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldInt3(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldInt4(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double GetFieldDouble4(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldOption1(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldOption1(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldOption2(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldOption2(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldOption3(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldOption3(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldOption4(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldOption4(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldOption5(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldOption5(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldOption6(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldOption6(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldOption7(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldOption7(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldOption8(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldOption8(COfmField* field, int value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldOption9(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* GetFieldString2(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* GetFieldString3(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* GetFieldString4(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* GetFieldString5(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldInt5(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldInt6(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldInt7(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldInt8(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldInt9(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldInt10(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldInt11(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldInt12(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFieldInt13(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* GetFieldString7(COfmField* field, ATL.q* result);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* GetFieldString6(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AddAnalysisNode(CAnalysisRootNode* root, CAnalysisNode* node);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ClearOfmSortVariables();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int OpenOfmXyControl(int mode);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int OpenOfmVars();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ResetOfmParserCalVars();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool OfmSendEvent(CEventArgs* args);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEventArgs(CEventArgs* args);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEventArgs* ConstructEventArgs(CEventArgs* args, OFM_RTTI* type, uint id);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetChildNodes(CAnalysisNode* node, EMainViewNodes kind, x* children);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int ResetOfmSortVarGlobals();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void OpenOfmParser();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CAnalysisRootNode* GetAnalysisRootNode();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* CalcVariableNameOfVarClass(int id);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* CalcVariableNameOfUser(int id);

    /// <summary>
    /// C runtime clock: processor time used by the process, in clock ticks, or -1 when that time is
    /// unavailable.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int clock();

    /// <summary>
    /// Paired with EndWaitCursor on the same command target. Each begin needs a matching end to put
    /// the normal cursor back.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void BeginWaitCursor(CCmdTarget* target);

    /// <summary>
    /// StdCall import. type carries the MB_ style and icon flags and helpId a help context. The
    /// result is the id of the button the user chose.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AfxMessageBox(sbyte* text, uint type, uint helpId);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EndWaitCursor(CCmdTarget* target);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int OfmCalcVariableIndexOf(sbyte* name);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPlugInObjectSynchronizer* GetPlugInSynchronizer();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Synchronize(CPlugInObjectSynchronizer* synchronizer);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COfmTable* GetFieldTable(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WriteOFMFieldProps(COfmTable* table, COfmField* field, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool option);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool WriteFieldNode(COfmField* field, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool option, eNodeLabels label);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsFieldFlagged(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetDictionaryName(CParameterDictionary* dictionary, sbyte* name);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ClearDictionary(CParameterDictionary* dictionary);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsFieldSelectable(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsFieldShared(COfmField* field);

    /// <summary>
    /// Returns an untyped pointer that FillParameterVariables casts to COfmField*. A null result at
    /// an index is skipped. Indexes run from 0 to NoCalcVars() - 1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetCVFieldPointer(int id);

    /// <summary>
    /// FillParameterVariables hands it the field's dictionary pointer reinterpreted as az*. A count
    /// above zero together with an empty dictionary name marks the wrapper as having a facet
    /// assigned.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFacetCount(az* facets);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsStringEmpty(ATL.ax* str);

    /// <summary>
    /// FillParameterVariables scans the returned text byte by byte to find its length, so the
    /// pointer must be non-null and the text null-terminated.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetDictionaryName(CParameterDictionary* dictionary);

    /// <summary>
    /// FillLineStyles asks only for indexes 0 through 4. No count function is consulted for line
    /// types.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* LineTypeName(int index);

    /// <summary>
    /// FillFillInteriors walks indexes 0 to NoFillInteriors() - 1, and each index also becomes the
    /// id of the entry built from the returned name.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* FillInterior(int index);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int NoFillInteriors();

    /// <summary>
    /// FillFillStyles walks indexes 0 to NoFillStyles() - 1. The index doubles as the FillStyle
    /// entry's id, so the managed list order matches the native order.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* FillStyle(int index);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int NoFillStyles();

    /// <summary>
    /// FillPointTypes walks indexes 0 to NoPointTypes() - 1 and uses each index as the PointType
    /// id.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* PointTypeName(int index);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int NoPointTypes();

    /// <summary>
    /// Reports the three colour components through the int pointers rather than through a return
    /// value. The caller passes the addresses of three ints that receive red, green and blue.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void OfmColorRGB(int color, int* red, int* green, int* blue);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* ColorName(int color);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int NoColors();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetMultiplierName(CMultiplier* multipliers, OFM_UNIT* unit, CMultiplier.eMultiplierMode mode);

    /// <summary>
    /// Returns the address of a list slot, not the unit itself. Callers dereference it once to get
    /// the OFM_UNIT pointer. Valid indexes are 0 to GetUnitCount() - 1 on the same list.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OFM_UNIT** GetUnitAt(ay* units, int index);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetUnitCount(ay* units);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* OfmUnitDescription(int code);

    /// <summary>
    /// The result is used three ways in this class: as CMultiplier* for the mode and name calls,
    /// reinterpreted as ay* for counting and indexing, and reinterpreted as COfmUnits* for sorting.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CMultiplier* GetOfmMults();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWinThread* AfxGetThread();

    /// <summary>
    /// Win32 SendMessage: does not return until the target window's procedure has handled the
    /// message, and returns that procedure's result.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SendMessageA(HWND__* window, uint message, uint wParam, int lParam);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetIDFromAnalysisLabel(sbyte* label);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int IsProjectOpened();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CParameterDictionary* GetFieldDictionary(COfmField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AddFacet(az* facets, CFacetGroup.Type type, CFacetItem* item);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFacetName(CFacetItem* item, sbyte* text);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFacetValue(CFacetItem* item, sbyte* text);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetFacetName(CFacetItem* item);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetFacetValue(CFacetItem* item);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyUnitArray(ay* units);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ay* ConstructUnitArray(ay* units);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFieldString(COfmField* field, ATL.q* value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetBaseFieldString1(CField* field, ATL.q* value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetBaseFieldString2(CField* field, ATL.q* value);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COfmField* ConstructField(COfmField* field, COfmTable* table);

    /// <summary>
    /// FindCalculatedVariable passes a name index from CalcVariableNameOf straight in as the id, so
    /// that code treats the name positions and these ids as one numbering.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _snCalculatedVar* CVPtrOfId(int id);

    /// <summary>
    /// Returns the name that FindCalculatedVariable and CalcVarIndex compare with _stricmp, for
    /// indexes 0 to NoCalcVars() - 1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* CalcVariableNameOf(int id);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int NoCalcVars();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetFieldName(COfmField* field);

    /// <summary>
    /// C runtime case-insensitive comparison. Zero means equal, so "OIL" and "oil" match in the
    /// lookups below, and argument order does not change whether a pair is equal.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _stricmp(sbyte* left, sbyte* right);

    /// <summary>
    /// May return null for an index. FindInputVariableField and FillParameterVariables both skip
    /// null entries and go on to the next index rather than stopping.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COfmField* OfmVariableField(int index);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int NoInputVariables();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetEventId(CEventArgs* args);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetBaseFieldType(CField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* GetBaseFieldString(CField* field);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* state, int rethrow);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* exception);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* exception, void* storage);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* exception, void* type, int flags, void* handler);

    /// <summary>
    /// AfxGetApp reads the pointer stored 4 bytes into the structure returned here.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

    /// <summary>
    /// Win32 string-resource load into a byte buffer of size characters, terminator included. It
    /// returns the number of characters copied, and 0 when the resource does not exist.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int LoadStringA(HINSTANCE__* instance, uint id, sbyte* buffer, int size);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* AssignString(ATL.q* str, ATL.q* other);

    /// <summary>
    /// The element serializers call this when a nonzero count arrives with a null element pointer.
    /// A zero count with a null pointer never reaches it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBuffer(ATL.ax* str);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetStringLength(ATL.ax* str);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetStringBuffer(ATL.ax* str, int minLength);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* AssignString(ATL.q* str, sbyte* text);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* ConstructString(ATL.q* str, sbyte* text);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetOfmXMLLabel(eNodeLabels label);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetStringData(ATL.ax* str);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.ax* ConstructSimpleString(ATL.ax* str, ATL.IAtlStringMgr* manager);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* ConstructString(ATL.q* str);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* exception, _s__ThrowInfo* info);

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as a method name. The declaration stands for the
    /// native operator new and returns an untyped pointer to size bytes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint size);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeArray(void* memory);

    /// <summary>
    /// Like the other MethodImpl-only externs here, this one has Unmanaged and PreserveSig but no
    /// DllImport. Its body is unmanaged code, bound without P/Invoke settings such as SetLastError
    /// or a declared calling convention.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeArray(void* memory, uint size);

    /// <summary>
    /// Sized form of delete. DeleteMyData passes 12, the full size of the MyData block it releases.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* memory, uint size);

    /// <summary>
    /// Unsized form of delete, used by FreeMemory when no size is at hand.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* memory);

    /// <summary>
    /// ThrowComError calls this for one specific HRESULT value before it reaches its general OLE
    /// exception call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    /// <summary>
    /// C runtime: returns the address of the calling thread's errno, which can be read or written
    /// through that pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* _errno();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.q* ConstructString(ATL.q* str, ATL.q* other);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroySimpleString(ATL.ax* str);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyString(ATL.q* str);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AppendOfmPath(sbyte* path, sbyte* name);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetVariablesFromEquation(sbyte* equation, CStringArray* names);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyStringArray(CStringArray* array);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CStringArray* ConstructStringArray(CStringArray* array);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TermComModule(ATL.CAtlComModule* module);

    /// <summary>
    /// OLE automation conversion. It writes the result through variantTime and returns nonzero on
    /// success, or 0 when the SYSTEMTIME cannot be converted.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SystemTimeToVariantTime(_SYSTEMTIME* systemTime, double* variantTime);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* memory);

    /// <summary>
    /// Win32 LocalFree returns null on success and the handle it was given when it fails.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LocalFree(void* memory);

    /// <summary>
    /// InitializeWindowMessage uses this import. Every caller that registers the same text gets the
    /// same message id back, and 0 signals failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint RegisterWindowMessageA(sbyte* name);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int hr);

    /// <summary>
    /// Reverse of SystemTimeToVariantTime. The converted date is written through systemTime, and a
    /// zero return means the value could not be converted.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantTimeToSystemTime(double variantTime, _SYSTEMTIME* systemTime);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// C runtime: runs the registered exit and termination routines without ending the process.
    /// OnProcessExit calls it only while kl is set.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint milliseconds);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* pointers);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool _Init_thread_wait(uint timeout);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    /// <summary>
    /// Linear, case-insensitive search of the input variables by name. It returns the first field
    /// whose name matches and null when none does. Example: with inputs "Oil", a null entry and
    /// "GAS", a search for "gas" checks index 0, skips index 1 and returns the field at index 2.
    /// </summary>
    internal static unsafe COfmField* FindInputVariableField(sbyte* szVarName) {
        int index = 0;
        COfmField* field;
        // The count is taken once, before the loop. A count of zero or less skips the loop
        // entirely, so OfmVariableField is never called on an empty list.
        int count = NoInputVariables();
        if (0 < count) {
            do {
                field = OfmVariableField(index);
                // The null test comes first and && short-circuits, so GetFieldName is never handed
                // a null field.
                if (!(0 == (nint)field) && _stricmp(GetFieldName(field), szVarName) == 0) {
                    return field;
                }

                index = index + 1;
            }
            while (index < count);
        }

        return null;
    }

    /// <summary>
    /// Looks a calculated variable up by name, case-insensitively. It returns the CVPtrOfId result
    /// for the first matching index, or null when no name matches or NoCalcVars() is zero or less.
    /// </summary>
    internal static unsafe _snCalculatedVar* FindCalculatedVariable(sbyte* szVarName) {
        int index = 0;
        int count = NoCalcVars();
        if (0 < count) {
            do {
                // Only the first match counts. If two calculated variables differ only in letter
                // case, the lower index always wins.
                if (_stricmp(szVarName, CalcVariableNameOf(index)) == 0) {
                    if (index >= 0) {
                        // The name's position is passed unchanged as the id, so a lookup by name
                        // returns the variable at that same position.
                        return CVPtrOfId(index);
                    }

                    break;
                }

                index = index + 1;
            }
            while (index < count);
        }

        return null;
    }

    /// <summary>
    /// The wrapper pointer is reinterpreted as ay*, the same view FillUnitsOrMultipliers uses to
    /// fill and read unit entries. Destroying the wrapper therefore runs DestroyUnitArray on that
    /// storage and nothing else.
    /// </summary>
    internal static unsafe void DestroyVariablesDlgWrapper(CVariablesDlgWrapper* wrapper) {
        DestroyUnitArray((ay*)wrapper);
    }

    /// <summary>
    /// Same case-insensitive scan as FindCalculatedVariable, but it returns the position itself.
    /// The result is 0 for the first variable, and -1 when nothing matches or NoCalcVars() is zero
    /// or less. Example: names "A", "B", "C" and a search for "c" give 2.
    /// </summary>
    internal static unsafe int CalcVarIndex(sbyte* szName) {
        int count = NoCalcVars();
        for (int index = 0; index < count; ++index) {
            if (_stricmp(szName, CalcVariableNameOf(index)) == 0) {
                return index;
            }
        }

        return -1;
    }

    /// <summary>
    /// Decides whether a dictionary frequency text suits a table kind, by looking for keywords in
    /// the lowercased text. Kinds 0 and 7 require "static", 1 requires "month", 2 requires "day" or
    /// "daily", and 3 to 6 refuse "static". Any other kind accepts every text.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanAcceptTableTypeForDictionary(sbyte* frequency, int tableType) {
        string frequencyText;
        bool accepted = true;
        // Copies the native null-terminated bytes into a managed string, so later changes to the
        // native buffer do not affect the checks.
        frequencyText = new string(frequency);
        // Lowercasing uses the current culture and makes the checks ignore case. Contains itself
        // is an ordinal, case-sensitive test, so "Static" matches only after this step.
        frequencyText = frequencyText.ToLower();
        // A tableType outside 0 to 7 matches no case and keeps the initial true.
        switch (tableType) {
        case 0:
        case 7:
            // Substring test: "Static" and "static data" pass, while "Monthly" and "" fail.
            accepted = frequencyText.Contains("static");
            break;
        case 1:
            // Substring test: "Monthly" and "month-end" pass, while "Daily" and "Static" fail.
            accepted = frequencyText.Contains("month");
            break;
        case 2:
            // Both words are checked because "daily" does not contain "day". "Every 3 days" passes
            // on the first test and "Daily" on the second.
            accepted = frequencyText.Contains("day") || frequencyText.Contains("daily");
            break;
        case 3:
            // Kinds 3 to 6 each carry this same test: anything without "static" passes, so
            // "Monthly" and "Daily" are accepted and "Static monthly" is refused.
            accepted = !frequencyText.Contains("static");
            break;
        case 4:
            accepted = !frequencyText.Contains("static");
            break;
        case 5:
            accepted = !frequencyText.Contains("static");
            break;
        case 6:
            accepted = !frequencyText.Contains("static");
            break;
        }

        return accepted;
    }

    /// <summary>
    /// Destroys the string member at byte offset 8, then frees the 12-byte MyData block only when
    /// bit 0 of flags is set, and returns the same pointer either way. Example: flags 1 or 3 free
    /// the block, while flags 0 or 2 leave it allocated for the caller, with its string member
    /// already destroyed.
    /// </summary>
    internal static unsafe void* DeleteMyData(MyData* data, uint flags) {
        DestroyString((ATL.q*)((nint)data + 8));
        // Only bit 0 is tested, so higher bits in flags have no effect on whether the memory is
        // released.
        if ((flags & 1u) != 0u) {
            delete((void*)data, 12u);
        }

        return (void*)data;
    }

    /// <summary>
    /// Builds the display entry for one code. For units it takes the text straight from
    /// OfmUnitDescription. For multipliers it scans the multiplier list for the entry whose unit
    /// code equals iCode and names it by the list's current mode. It returns null when that list is
    /// empty or holds no matching code.
    /// </summary>
    internal static unsafe Velroren.Production.Ofm.UI.UnitAndMultiplier GetUnitAndMultiplier(CVariablesDlgWrapper* wrapper, int iCode,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bIsUnits) {
        // The multiplier list is also reinterpreted as ay* below for counting and indexing, the
        // same view FillUnitsOrMultipliers takes of the wrapper.
        CMultiplier* multipliers = GetOfmMults();
        int index;
        Velroren.Production.Ofm.UI.UnitAndMultiplier result = null;
        if (bIsUnits) {
            result = new Velroren.Production.Ofm.UI.UnitAndMultiplier(new string(OfmUnitDescription(iCode)), iCode);
        }
        else {
            index = 0;
            // The count is fetched again on every pass of the loop condition rather than kept in a
            // local.
            if (0 < GetUnitCount((ay*)multipliers)) {
                OFM_UNIT* unit;
                do {
                    // GetUnitAt gives the slot's address, and one dereference yields the OFM_UNIT
                    // pointer whose code is compared.
                    unit = *GetUnitAt((ay*)multipliers, index);
                    if (GetUnitCode(unit) == iCode) {
                        result = new Velroren.Production.Ofm.UI.UnitAndMultiplier(new string(GetMultiplierName(multipliers, unit, GetMultiplierMode(multipliers))), iCode);
                        // Stops at the first matching code, so a later entry with the same code is
                        // never reached.
                        break;
                    }

                    index = index + 1;
                }
                while (index < GetUnitCount((ay*)multipliers));
            }
        }

        return result;
    }

    /// <summary>
    /// Fills the point-type list once. If the list already has entries nothing is added, so
    /// repeated calls create no duplicates. Each native index becomes both the entry id and the
    /// source of its name: three point types give ids 0, 1 and 2 in that order.
    /// </summary>
    internal static unsafe void FillPointTypes() {
        if (Globals.m_wpfCalcVarsControl.Variables.PointTypes.Count == 0) {
            int i = 0;
            // The count is read again for each loop test. With zero or fewer point types the list
            // stays empty, and the next call tries again.
            if (0 < NoPointTypes()) {
                do {
                    string name = new string(PointTypeName(i));
                    Globals.m_wpfCalcVarsControl.Variables.PointTypes.Add(new Velroren.Production.Ofm.UI.Controls.PointType(i, name));
                    i = i + 1;
                }
                while (i < NoPointTypes());
            }
        }
    }

    /// <summary>
    /// Same fill-once pattern as FillPointTypes, for fill styles. Indexes 0 to NoFillStyles() - 1
    /// become ids, and names come from FillStyle of the same index.
    /// </summary>
    internal static unsafe void FillFillStyles() {
        if (Globals.m_wpfCalcVarsControl.Variables.FillStyles.Count == 0) {
            int i = 0;
            if (0 < NoFillStyles()) {
                do {
                    string name = new string(FillStyle(i));
                    Globals.m_wpfCalcVarsControl.Variables.FillStyles.Add(new Velroren.Production.Ofm.UI.Controls.FillStyle(i, name));
                    i = i + 1;
                }
                while (i < NoFillStyles());
            }
        }
    }

    /// <summary>
    /// Same fill-once pattern again, for fill interiors. A non-empty list is left untouched, and
    /// each index supplies both the id and the name.
    /// </summary>
    internal static unsafe void FillFillInteriors() {
        if (Globals.m_wpfCalcVarsControl.Variables.FillInteriors.Count == 0) {
            int i = 0;
            if (0 < NoFillInteriors()) {
                do {
                    string name = new string(FillInterior(i));
                    Globals.m_wpfCalcVarsControl.Variables.FillInteriors.Add(new Velroren.Production.Ofm.UI.Controls.FillInterior(i, name));
                    i = i + 1;
                }
                while (i < NoFillInteriors());
            }
        }
    }

    /// <summary>
    /// Adds exactly five line styles, values 0 to 4, and only when the list is empty. Each gets 1
    /// as its first constructor argument and its name from LineTypeName of the same index. Unlike
    /// the other fill methods no native count is asked, so the range stays fixed at five.
    /// </summary>
    internal static unsafe void FillLineStyles() {
        if (Globals.m_wpfCalcVarsControl.Variables.Lines.Count == 0) {
            Globals.m_wpfCalcVarsControl.Variables.Lines.Add(new Velroren.Production.Ofm.UI.Controls.LineStyle(1, (Velroren.Production.Ofm.UI.eLineStyle)0, new string(LineTypeName(0))));
            Globals.m_wpfCalcVarsControl.Variables.Lines.Add(new Velroren.Production.Ofm.UI.Controls.LineStyle(1, (Velroren.Production.Ofm.UI.eLineStyle)1, new string(LineTypeName(1))));
            Globals.m_wpfCalcVarsControl.Variables.Lines.Add(new Velroren.Production.Ofm.UI.Controls.LineStyle(1, (Velroren.Production.Ofm.UI.eLineStyle)2, new string(LineTypeName(2))));
            Globals.m_wpfCalcVarsControl.Variables.Lines.Add(new Velroren.Production.Ofm.UI.Controls.LineStyle(1, (Velroren.Production.Ofm.UI.eLineStyle)3, new string(LineTypeName(3))));
            Globals.m_wpfCalcVarsControl.Variables.Lines.Add(new Velroren.Production.Ofm.UI.Controls.LineStyle(1, (Velroren.Production.Ofm.UI.eLineStyle)4, new string(LineTypeName(4))));
        }
    }

    /// <summary>
    /// Adds two integer-typed entries with values 0 and 1, named from mu() and mv(), and only when
    /// the list is empty. Both are named before either is added, so the list never holds an unnamed
    /// item.
    /// </summary>
    internal static unsafe void FillSumAverage() {
        if (Globals.m_wpfCalcVarsControl.Variables.SumAverage.Count == 0) {
            Velroren.Production.Ofm.UI.Controls.OfmIntegerType second;
            Velroren.Production.Ofm.UI.Controls.OfmIntegerType first = new Velroren.Production.Ofm.UI.Controls.OfmIntegerType(0);
            first.Name = new string(mu());
            second = new Velroren.Production.Ofm.UI.Controls.OfmIntegerType(1);
            second.Name = new string(mv());
            Globals.m_wpfCalcVarsControl.Variables.SumAverage.Add(first);
            Globals.m_wpfCalcVarsControl.Variables.SumAverage.Add(second);
        }
    }

    /// <summary>
    /// Fills parCollection.AllOfmVariables in two passes. First come all non-null
    /// calculated-variable fields, then all non-null input fields that IsFieldSelectable accepts.
    /// Each field gets one OfmFieldWrapper with its address, shared flag and name. Calculated
    /// entries also get the facet flag, input entries the mapped table type. ls is called with the
    /// wrapper and field before each entry is built.
    /// </summary>
    internal static unsafe void FillParameterVariables(CVariablesDlgWrapper* wrapper, Velroren.Production.Ofm.UI.ParameterVariableCollection parCollection) {
        Velroren.Production.Ofm.UI.OfmFieldWrapper inputWrapper;
        Velroren.Production.Ofm.UI.OfmFieldWrapper calcWrapper;
        COfmField* inputField;
        COfmField* calcField;
        int inputIndex;
        sbyte* nameEnd;
        int calcIndex;
        sbyte* dictionaryName;
        int inputCount;
        byte facetAssigned;
        nint fieldPointer;
        // Calculated fields are visited by index 0 to NoCalcVars() - 1. A null pointer at an index
        // creates no entry, so the collection can end up with fewer entries than the count.
        int calcCount = NoCalcVars();
        for (calcIndex = 0; calcIndex < calcCount; ++calcIndex) {
            calcField = (COfmField*)GetCVFieldPointer(calcIndex);
            if (!(0 == (nint)calcField)) {
                ls(wrapper, calcField);
                calcWrapper = new Velroren.Production.Ofm.UI.OfmFieldWrapper();
                // IsBeingPopulated stays true for every property assignment until it is cleared at
                // the end of this block, including across the Add into the collection.
                calcWrapper.IsBeingPopulated = true;
                fieldPointer = (nint)calcField;
                // Only the field's address is stored, as an nint. The native field must stay alive
                // for as long as anything uses the wrapper's OfmField value.
                calcWrapper.OfmField = fieldPointer;
                calcWrapper.IsShared = IsFieldShared(calcField);
                calcWrapper.IsCalculated = true;
                calcWrapper.VariableName = new string(GetFieldName(calcField));
                // The wrapper is added before AFacetIsAssigned is set, so the collection already
                // holds the entry when that last property changes.
                parCollection.AllOfmVariables.Add(calcWrapper);
                // Hand-rolled strlen: nameEnd walks to the terminator, and the pointer difference
                // below is the name's length in bytes. An empty name leaves nameEnd equal to
                // dictionaryName, which gives length 0.
                dictionaryName = GetDictionaryName(GetFieldDictionary(calcField));
                nameEnd = dictionaryName;
                if (*dictionaryName != 0) {
                    do {
                        nameEnd = (sbyte*)((nint)nameEnd + 1);
                    }
                    while (*nameEnd != 0);
                }

                // A facet counts as assigned only when the dictionary has no name and holds at
                // least one facet. Name "" with 2 facets gives true, name "Rates" with 2 facets
                // gives false, and name "" with 0 facets gives false. The dictionary pointer is
                // fetched again and reinterpreted as az* for the count.
                if ((nint)nameEnd - (nint)dictionaryName == 0 && GetFacetCount((az*)GetFieldDictionary(calcField)) > 0) {
                    facetAssigned = 1;
                }
                else {
                    facetAssigned = 0;
                }

                calcWrapper.AFacetIsAssigned = facetAssigned != 0;
                calcWrapper.IsBeingPopulated = false;
            }
        }

        // Second pass, over input variables. These entries are appended after every calculated
        // one, so calculated entries always come first in AllOfmVariables.
        inputIndex = 0;
        inputCount = NoInputVariables();
        if (0 < inputCount) {
            for (; inputIndex < inputCount; ++inputIndex) {
                inputField = OfmVariableField(inputIndex);
                // Both conditions must hold. The null test short-circuits, so IsFieldSelectable
                // never sees a null field.
                if (!(0 == (nint)inputField) && IsFieldSelectable(inputField)) {
                    ls(wrapper, inputField);
                    inputWrapper = new Velroren.Production.Ofm.UI.OfmFieldWrapper();
                    inputWrapper.IsBeingPopulated = true;
                    fieldPointer = (nint)inputField;
                    inputWrapper.OfmField = fieldPointer;
                    // Only input entries get a table type here. The calculated entries in the
                    // first pass never set TableType.
                    inputWrapper.TableType = GetFieldTableType(wrapper, inputField);
                    inputWrapper.IsShared = IsFieldShared(inputField);
                    inputWrapper.IsCalculated = false;
                    inputWrapper.VariableName = new string(GetFieldName(inputField));
                    parCollection.AllOfmVariables.Add(inputWrapper);
                    inputWrapper.IsBeingPopulated = false;
                }
            }
        }
    }

    /// <summary>
    /// Creates the calculated-variables window and makes the application's main native window its
    /// owner. Globals.Initialize runs first, then the window is created, titled from mx() and tied
    /// to the native owner. Finally the dialog wrapper is recorded in the catalog events object
    /// when one exists. The window is not shown here.
    /// </summary>
    internal static unsafe void CreateCalcVarsWindow(CVariablesDlgWrapper* wrapper) {
        Globals.Initialize();
        Globals.m_wpfCalcVarsControl = new Velroren.Production.Ofm.UI.CalcVarsGridWindow();
        ((System.Windows.Window)Globals.m_wpfCalcVarsControl).Title = new string(mx());
        // WindowInteropHelper bridges the WPF window to Win32. Setting its Owner to a native
        // handle keeps the WPF window above that owner and ties its minimising and closing to the
        // owner.
        Globals.m_WindowInteropHelper = new System.Windows.Interop.WindowInteropHelper((System.Windows.Window)Globals.m_wpfCalcVarsControl);
        nint ownerHandle;
        // Reads the native window handle as a 4-byte int at offset 32 of the main window object.
        // The value is widened to an IntPtr afterwards, so it is a complete handle only where
        // handles fit in 32 bits.
        int mainWindowHandle = *(int*)((nint)AfxGetMainWnd() + 32);
        ownerHandle = new System.IntPtr(mainWindowHandle);
        Globals.m_WindowInteropHelper.Owner = ownerHandle;
        ((System.Windows.Window)Globals.m_wpfCalcVarsControl).ShowInTaskbar = false;
        // When m_CatalogEvents is null the wrapper pointer is not recorded anywhere by this
        // method.
        if (null != Globals.m_CatalogEvents) {
            Globals.m_CatalogEvents.m_pDialogWrapper = wrapper;
        }
    }

    /// <summary>
    /// Writes back every variable from the modified list that is still dirty. For a dirty variable
    /// that is both calculated and local, md and then me run before ma. Every dirty variable then
    /// goes through ma with true and false. Entries whose IsDirty is false are skipped.
    /// </summary>
    internal static unsafe void SaveModifiedVariables(CVariablesDlgWrapper* wrapper) {
        Velroren.Production.Ofm.UI.CalculatedVariable variable;
        System.Collections.Generic.List<Velroren.Production.Ofm.UI.CalculatedVariable>.Enumerator enumerator
            = Globals.m_wpfCalcVarsControl.Variables.GetModifiedVariables().GetEnumerator();
        // Uses the List enumerator directly, and an empty list makes the first MoveNext false. If
        // md, me or ma change the list being enumerated, the next MoveNext throws
        // InvalidOperationException, as List<T> enumerators do.
        if (enumerator.MoveNext()) {
            do {
                variable = enumerator.Current;
                if (variable.IsDirty) {
                    // Both flags are needed. A calculated variable that is not local skips md and
                    // me but is still passed to ma.
                    if (variable.IsCalculated && variable.IsLocal) {
                        md(wrapper, variable);
                        me(wrapper, variable);
                    }

                    ma(wrapper, variable, true, false);
                }
            }
            while (enumerator.MoveNext());
        }
    }

    /// <summary>
    /// Maps the native kind of a field's table to a TableTypeEnum value. Kinds 0 and 7 give 5, 1
    /// gives 1, 2 gives 2, kinds 3, 4 and 5 give 32, 33 and 34, and 6 gives 7. GetFieldTable is
    /// called twice, once for the null test and once for the kind.
    /// </summary>
    internal static unsafe Velroren.Production.Ofm.UI.TableTypeEnum GetFieldTableType(CVariablesDlgWrapper* wrapper, COfmField* pField) {
        // 8 is the fallback result. It is returned unchanged when the field has no table or the
        // kind matches no case.
        Velroren.Production.Ofm.UI.TableTypeEnum tableType = (Velroren.Production.Ofm.UI.TableTypeEnum)8;
        if (!(0 == (nint)GetFieldTable(pField))) {
            switch (GetTableKind(GetFieldTable(pField))) {
            case 0:
            case 7:
                tableType = (Velroren.Production.Ofm.UI.TableTypeEnum)5;
                break;
            case 1:
                tableType = (Velroren.Production.Ofm.UI.TableTypeEnum)1;
                break;
            case 2:
                tableType = (Velroren.Production.Ofm.UI.TableTypeEnum)2;
                break;
            case 3:
                tableType = (Velroren.Production.Ofm.UI.TableTypeEnum)32;
                break;
            case 4:
                tableType = (Velroren.Production.Ofm.UI.TableTypeEnum)33;
                break;
            case 5:
                tableType = (Velroren.Production.Ofm.UI.TableTypeEnum)34;
                break;
            case 6:
                tableType = (Velroren.Production.Ofm.UI.TableTypeEnum)7;
                break;
            }
        }

        return tableType;
    }

    /// <summary>
    /// Loads the sorted units or multipliers into varCollection. The list's sort type is switched
    /// to 1 just long enough for GetSortedUnits to write the entries into the wrapper's storage,
    /// then set back. The entries are read back in that order, and each code becomes a
    /// UnitAndMultiplier through GetUnitAndMultiplier. bIsUnits chooses both the source list and
    /// the target collection.
    /// </summary>
    internal static unsafe void FillUnitsOrMultipliers(CVariablesDlgWrapper* wrapper, Velroren.Production.Ofm.UI.CalculatedVariableCollection varCollection,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bIsUnits) {
        COfmUnits* source;
        if (bIsUnits) {
            source = GetOfmUnits();
        }
        else {
            // The multiplier list is reinterpreted as COfmUnits*, so the same sorting calls serve
            // both kinds of list.
            source = (COfmUnits*)GetOfmMults();
        }

        int i;
        int code;
        // The returned sort type is kept and handed to the second SetSortType call, so the list's
        // own setting is back where it started once sorting is done.
        COfmUnits.eSortType previousSort = SetSortType(source, (COfmUnits.eSortType)1);
        COfmUnits* sortedSource;
        if (bIsUnits) {
            sortedSource = GetOfmUnits();
        }
        else {
            sortedSource = (COfmUnits*)GetOfmMults();
        }

        // The wrapper is reinterpreted as ay*. GetSortedUnits fills storage at its start, and
        // GetUnitCount and GetUnitAt below read that same storage.
        GetSortedUnits(sortedSource, (ay*)wrapper);
        COfmUnits* restoredSource;
        if (bIsUnits) {
            restoredSource = GetOfmUnits();
        }
        else {
            restoredSource = (COfmUnits*)GetOfmMults();
        }

        // The sort type is restored before any entry is read back from the wrapper.
        SetSortType(restoredSource, previousSort);
        i = 0;
        if (0 < GetUnitCount((ay*)wrapper)) {
            do {
                // For each entry the code is read from the wrapper. For multipliers,
                // GetUnitAndMultiplier then searches the multiplier list again for that code, so n
                // multipliers can cost up to n searches of n entries each.
                code = GetUnitCode(*GetUnitAt((ay*)wrapper, i));
                if (bIsUnits) {
                    // The units branch forwards bIsUnits, which is true here, while the other
                    // branch passes false literally. Each call therefore gets the flag matching
                    // the collection it fills.
                    varCollection.Units.Add(GetUnitAndMultiplier(wrapper, code, bIsUnits));
                }
                else {
                    varCollection.Multipliers.Add(GetUnitAndMultiplier(wrapper, code, false));
                }

                i = i + 1;
            }
            while (i < GetUnitCount((ay*)wrapper));
        }
    }

    /// <summary>
    /// Closes Globals.m_wpfControl if one exists and always returns true, whether or not a window
    /// was open. The cast to object makes the null test a plain reference comparison, bypassing any
    /// equality operator the control type may define.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CloseOnProjectOpen(CProjectOpenClose* projectEvents, CEventArgs* pEventArg) {
        if (null != (object)Globals.m_wpfControl) {
            ((System.Windows.Window)Globals.m_wpfControl).Close();
        }

        return true;
    }

    /// <summary>
    /// Same as CloseOnProjectOpen but for the close event: the window is closed when present, and
    /// the result is always true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CloseOnProjectClose(CProjectOpenClose* projectEvents, CEventArgs* pEventArg) {
        if (null != (object)Globals.m_wpfControl) {
            ((System.Windows.Window)Globals.m_wpfControl).Close();
        }

        return true;
    }

    /// <summary>
    /// Forwards directly to Globals.UpdateCatalog and keeps no state of its own.
    /// </summary>
    internal static void UpdateCatalogDlg() {
        Globals.UpdateCatalog();
    }

    /// <summary>
    /// Serializes an array whose element pointer sits at offset 4 and element count at offset 8.
    /// Bit 0 of the int at offset 24 of the archive picks the direction. When the bit is clear the
    /// count is written first. When it is set the count is read and nl resizes the array, with -1
    /// as its third argument. The elements then follow in the same direction.
    /// </summary>
    internal static unsafe void SerializeNodeArray(x* array, CArchive* archive) {
        if ((*(int*)((nint)archive + 24) & 1) == 0) {
            WriteArchiveCount(archive, (uint)(*(int*)((nint)array + 8)));
        }
        else {
            uint count = ReadArchiveCount(archive);
            nl(array, (int)count, -1);
        }

        // The element pointer and count are read from the array only after the branch. When
        // loading they therefore reflect the array as nl left it; values read before the resize
        // would be stale.
        SerializeNodeElements(archive, *(CAnalysisNode***)((nint)array + 4), *(int*)((nint)array + 8));
    }

    /// <summary>
    /// Same layout and sequence as SerializeNodeArray: count first, then elements. nm does the
    /// resize when loading, and the elements are MyData pointers.
    /// </summary>
    internal static unsafe void SerializeDataArray(z* array, CArchive* archive) {
        if ((*(int*)((nint)archive + 24) & 1) == 0) {
            WriteArchiveCount(archive, (uint)(*(int*)((nint)array + 8)));
        }
        else {
            uint count = ReadArchiveCount(archive);
            nm(array, (int)count, -1);
        }

        SerializeDataElements(archive, *(MyData***)((nint)array + 4), *(int*)((nint)array + 8));
    }

    /// <summary>
    /// Moves nCount 4-byte elements between the buffer and the archive as raw bytes, using the
    /// direction bit at archive offset 24. Counts are split into chunks of at most 536870911
    /// elements, so each byte count, at most 2147483644, fits in a uint and in the int that
    /// advances the pointer. Example: nCount 3 gives one 12-byte chunk, and nCount 600000000 gives
    /// chunks of 536870911 and 63129089.
    /// </summary>
    internal static unsafe void SerializeNodeElements(CArchive* ar, CAnalysisNode** pElements, int nCount) {
        uint remaining;
        uint chunk;
        CAnalysisNode** current;
        // A nonzero count with no buffer raises an invalid-argument exception. A zero count with a
        // null buffer is accepted, and both loops are skipped.
        if (nCount != 0 && pElements == null) {
            AfxThrowInvalidArgException();
        }

        remaining = (uint)nCount;
        current = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0) {
            // Storing path: each pass writes one chunk, lowers the remaining count and moves the
            // pointer past the bytes just written.
            while (remaining > 0) {
                if (remaining >= 536870911) {
                    chunk = 536870911;
                }
                else {
                    chunk = remaining;
                }

                ArchiveWrite(ar, (void*)current, chunk * 4u);
                remaining = remaining - chunk;
                // The int cast cannot overflow, because a chunk is at most 2147483644 bytes, just
                // below int.MaxValue.
                current = (CAnalysisNode**)((int)(chunk * 4u) + (nint)current);
            }
        }
        else {
            while (remaining > 0) {
                if (remaining >= 536870911) {
                    chunk = 536870911;
                }
                else {
                    chunk = remaining;
                }

                // A short read, including end of stream, raises an archive exception with cause 3
                // and no file name. The return after it stops the loop if control comes back from
                // the call.
                if (ArchiveRead(ar, (void*)current, chunk * 4u) != chunk * 4u) {
                    AfxThrowArchiveException(3, null);
                    return;
                }

                remaining = remaining - chunk;
                current = (CAnalysisNode**)((int)(chunk * 4u) + (nint)current);
            }
        }
    }

    /// <summary>
    /// Same chunked raw transfer as SerializeNodeElements, for MyData pointer elements. The four
    /// element serializers share this exact loop, including the 536870911 chunk limit and the
    /// short-read handling.
    /// </summary>
    internal static unsafe void SerializeDataElements(CArchive* ar, MyData** pElements, int nCount) {
        uint remaining;
        uint chunk;
        MyData** current;
        if (nCount != 0 && pElements == null) {
            AfxThrowInvalidArgException();
        }

        remaining = (uint)nCount;
        current = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0) {
            while (remaining > 0) {
                if (remaining >= 536870911) {
                    chunk = 536870911;
                }
                else {
                    chunk = remaining;
                }

                ArchiveWrite(ar, (void*)current, chunk * 4u);
                remaining = remaining - chunk;
                current = (MyData**)((int)(chunk * 4u) + (nint)current);
            }
        }
        else {
            while (remaining > 0) {
                if (remaining >= 536870911) {
                    chunk = 536870911;
                }
                else {
                    chunk = remaining;
                }

                if (ArchiveRead(ar, (void*)current, chunk * 4u) != chunk * 4u) {
                    AfxThrowArchiveException(3, null);
                    return;
                }

                remaining = remaining - chunk;
                current = (MyData**)((int)(chunk * 4u) + (nint)current);
            }
        }
    }

    /// <summary>
    /// Same chunked transfer again, for a.r elements. Each is moved as 4 bytes, a size fixed in the
    /// code rather than taken from the element type.
    /// </summary>
    internal static unsafe void SerializeRecordElements(CArchive* ar, a.r* pElements, int nCount) {
        uint remaining;
        uint chunk;
        a.r* current;
        if (nCount != 0 && pElements == null) {
            AfxThrowInvalidArgException();
        }

        remaining = (uint)nCount;
        current = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0) {
            while (remaining > 0) {
                if (remaining >= 536870911) {
                    chunk = 536870911;
                }
                else {
                    chunk = remaining;
                }

                ArchiveWrite(ar, (void*)current, chunk * 4u);
                remaining = remaining - chunk;
                current = (a.r*)((int)(chunk * 4u) + (nint)current);
            }
        }
        else {
            while (remaining > 0) {
                if (remaining >= 536870911) {
                    chunk = 536870911;
                }
                else {
                    chunk = remaining;
                }

                if (ArchiveRead(ar, (void*)current, chunk * 4u) != chunk * 4u) {
                    AfxThrowArchiveException(3, null);
                    return;
                }

                remaining = remaining - chunk;
                current = (a.r*)((int)(chunk * 4u) + (nint)current);
            }
        }
    }

    /// <summary>
    /// Empty body, so calling this form releases nothing. That is the behaviour of a placement
    /// delete, where the memory belongs to whoever supplied it.
    /// </summary>
    internal static unsafe void delete(void* memory, void* place) {
    }

    /// <summary>
    /// Same chunked transfer for uint elements, where 4 bytes per element is the actual size of a
    /// uint.
    /// </summary>
    internal static unsafe void SerializeUIntElements(CArchive* ar, uint* pElements, int nCount) {
        uint remaining;
        uint chunk;
        uint* current;
        if (nCount != 0 && pElements == null) {
            AfxThrowInvalidArgException();
        }

        remaining = (uint)nCount;
        current = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0) {
            while (remaining > 0) {
                if (remaining >= 536870911) {
                    chunk = 536870911;
                }
                else {
                    chunk = remaining;
                }

                ArchiveWrite(ar, (void*)current, chunk * 4u);
                remaining = remaining - chunk;
                current = (uint*)((int)(chunk * 4u) + (nint)current);
            }
        }
        else {
            while (remaining > 0) {
                if (remaining >= 536870911) {
                    chunk = 536870911;
                }
                else {
                    chunk = remaining;
                }

                if (ArchiveRead(ar, (void*)current, chunk * 4u) != chunk * 4u) {
                    AfxThrowArchiveException(3, null);
                    return;
                }

                remaining = remaining - chunk;
                current = (uint*)((int)(chunk * 4u) + (nint)current);
            }
        }
    }

    /// <summary>
    /// Reads the application object pointer stored 4 bytes into the current module state. The
    /// result is whatever that slot holds, null included.
    /// </summary>
    internal static unsafe CWinApp* AfxGetApp() {
        return *(CWinApp**)((nint)AfxGetModuleState() + 4);
    }

    /// <summary>
    /// Uses the single-argument delete, for memory whose size is not known at this point.
    /// </summary>
    internal static unsafe void FreeMemory(void* p) {
        delete(p);
    }

    /// <summary>
    /// Empty body: the CObject is neither destroyed nor freed here.
    /// </summary>
    internal static unsafe void DestroyObject(CObject* obj) {
    }

    /// <summary>
    /// Routes one HRESULT value to AfxThrowMemoryException. Every other value goes to
    /// AfxThrowOleException, and so does that value if the first call returns.
    /// </summary>
    internal static void ThrowComError(int hr) {
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        }

        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Passes the address of pr to _atexit_m as a function pointer taking no arguments.
    /// </summary>
    internal static unsafe void RegisterAtExit() {
        _atexit_m((delegate*<void>)(&pr));
    }

    /// <summary>
    /// Passes gn to RegisterWindowMessageA and stores the returned id in hw. Repeated calls store
    /// the same id, since registering the same text always yields the same value.
    /// </summary>
    internal static unsafe void InitializeWindowMessage() {
        hw = RegisterWindowMessageA(gn);
    }

    /// <summary>
    /// Thrown when cleanup after a failed load fails as well. It carries both the exception that
    /// caused the load failure and the one raised during cleanup, either of which may be null.
    /// </summary>
    internal static void ThrowNestedLoadException(System.Exception innerException, System.Exception nestedException) {
        throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Wraps the current error text in b.ModuleLoadException with no inner exception.
    /// </summary>
    internal static void ThrowLoadException(string errorMessage) {
        throw new b.ModuleLoadException(errorMessage);
    }

    /// <summary>
    /// Same as the single-argument form but keeps innerException, so the exception that caused the
    /// failure stays attached to the thrown one.
    /// </summary>
    internal static void ThrowLoadException(string errorMessage, System.Exception innerException) {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds handler to the static uninitializer list in b.ModuleUninitializer.
    /// RegisterUnloadHandler uses it to hook OnDomainUnload.
    /// </summary>
    internal static void RegisterUninitializer(System.EventHandler handler) {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Copies the 16-byte native GUID field by field: a 4-byte value at offset 0, two 2-byte values
    /// at offsets 4 and 6, then single bytes 8 to 15. The values are read as numbers in the
    /// machine's own byte order, so the System.Guid built from them is the same GUID the native
    /// struct holds.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Guid ToGuid(_GUID* guid) {
        System.Guid result = new System.Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
        return result;
    }

    /// <summary>
    /// True only when __scrt_native_dllmain_reason is greater than 1. The values 0 and 1 both give
    /// false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code() {
        return __scrt_native_dllmain_reason > 1u;
    }

    /// <summary>
    /// Does no work beyond keeping a boxed int alive, and always returns 0. The cookie is not read.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int IdleCallback(void* cookie) {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this is true when qi() holds and kh is false, or when
    /// qj() holds, ko is false and the native startup state still has its default value. Example:
    /// with qi() true and kh true, the result depends wholly on the second group.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsUnloadRequired() {
        return qi() && !kh || qj() && !ko && __scrt_current_native_startup_state == default(__scrt_native_startup_state);
    }

    /// <summary>
    /// Reports kf exactly as it is stored, with no other check.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInitialized() {
        return kf;
    }

    /// <summary>
    /// Clearing domainInitialized makes every later OnDomainUnload call return without doing
    /// anything until it is set again.
    /// </summary>
    internal static void ResetDomainInitialized() {
        domainInitialized = 0;
    }

    /// <summary>
    /// Clearing unloadStarted lets the next OnDomainUnload call win the Exchange and run its
    /// cleanup again.
    /// </summary>
    internal static void ResetUnloadStarted() {
        unloadStarted = 0;
    }

    internal static void ResetNativeInitialized() {
        nativeInitialized = false;
    }

    /// <summary>
    /// Each progress reset restores exactly one fixed-address field to its zero value and touches
    /// nothing else.
    /// </summary>
    internal static void ResetPerAppDomainProgress() {
        perAppDomainProgress = default(b.Progress);
    }

    internal static void ResetPerProcessProgress() {
        perProcessProgress = default(b.Progress);
    }

    internal static void ResetVtablesProgress() {
        vtablesProgress = default(b.Progress);
    }

    internal static void ResetNativeProgress() {
        nativeProgress = default(b.Progress);
    }

    /// <summary>
    /// Stores a specific failure text in the handle before calling qm. If qm throws, whoever reads
    /// the message through GetErrorMessage afterwards sees this text instead of an earlier one.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe void InitializeDefaultDomain(b.LanguageSupport* support) {
        SetErrorMessage((cm*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        qm();
    }

    /// <summary>
    /// Sets its own failure text first, then registers OnDomainUnload with the module
    /// uninitializer. A failure during registration therefore reports this step.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void RegisterUnloadHandler(b.LanguageSupport* support) {
        SetErrorMessage((cm*)support, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializer(new System.EventHandler(OnDomainUnload));
    }

    /// <summary>
    /// Runs _app_exit_callback. OnDomainUnload and CleanupOnFailure both call it before their rd
    /// check.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static void ExitAppDomain() {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and clears kh. When kl is set it also runs _cexit, resets the native
    /// startup state to its default and clears kl, so a second call skips _cexit. ko is cleared
    /// either way, and the result is always 0.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int OnProcessExit(void* cookie) {
        _exit_callback();
        kh = false;
        if (kl) {
            _cexit();
            __scrt_current_native_startup_state = default(__scrt_native_startup_state);
            kl = false;
        }

        ko = false;
        return 0;
    }

    /// <summary>
    /// Does its work at most once per unloadStarted reset, and only while domainInitialized is
    /// nonzero. It decrements ki, runs the app-domain exit callback, and calls rd only if this
    /// decrement took ki to zero. Example: ki at 2 becomes 1 and rd is skipped; ki at 1 becomes 0
    /// and rd runs.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void OnDomainUnload(object sender, System.EventArgs args) {
        // Exchange returns the previous value, so only the first caller to swap in 1 sees 0. A
        // concurrent second call sees 1 and returns.
        if (domainInitialized != 0 && System.Threading.Interlocked.Exchange(ref unloadStarted, 1) == 0) {
            // The zero test uses the Decrement result itself, not a later read of ki, so a change
            // by another thread in between cannot alter it.
            bool lastReference = System.Threading.Interlocked.Decrement(ref ki) == 0;
            ExitAppDomain();
            if (lastReference) {
                rd();
            }
        }
    }

    /// <summary>
    /// Undoes the reference InitializeModule added: decrements ki, runs the app-domain exit
    /// callback and calls rd when ki reaches zero. If any of that throws, the failure is rethrown
    /// as a nested load exception carrying both innerException and the new exception, so the first
    /// cause is kept.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void CleanupOnFailure(b.LanguageSupport* support, System.Exception innerException) {
        try {
            bool lastReference = System.Threading.Interlocked.Decrement(ref ki) == 0;
            ExitAppDomain();
            if (lastReference) {
                rd();
            }
        }
        catch (System.Exception nestedException) {
            ThrowNestedLoadException(innerException, nestedException);
        }
        catch {
            // Catches throws that are not System.Exception objects. There is no exception to pass,
            // so the nested slot is null.
            ThrowNestedLoadException(innerException, null);
        }
    }

    /// <summary>
    /// Allocates the GCHandle that holds the error message, writing it into the first field of
    /// support, and returns support unchanged. Each call needs one matching DestroyLanguageSupport
    /// to free that handle.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* support) {
        AllocateMessageHandle((cm*)support);
        return support;
    }

    /// <summary>
    /// Frees the message handle and zeroes its slot. After this, GetErrorMessage and
    /// SetErrorMessage on the same support throw, because the slot no longer holds a handle.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe void DestroyLanguageSupport(b.LanguageSupport* support) {
        FreeMessageHandle((cm*)support);
    }

    /// <summary>
    /// Sets the general failure text, adds one reference to ki and calls ra. If anything throws,
    /// the reference is taken back through CleanupOnFailure and a ModuleLoadException is thrown
    /// with the message text set last. A step that calls SetErrorMessage therefore replaces the
    /// general text in the report.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void InitializeModule(b.LanguageSupport* support) {
        bool referenceAdded = false;
        // PrepareConstrainedRegions marks the following try as a constrained execution region, so
        // its handlers are prepared ahead of time instead of being compiled when the failure
        // occurs.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try {
            SetErrorMessage((cm*)support, "The C++ module failed to load.\n");
            // The empty try puts the increment inside a finally block, which a thread abort does
            // not interrupt. The counter and referenceAdded therefore change together or not at
            // all.
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try {
            }
            finally {
                System.Threading.Interlocked.Increment(ref ki);
                referenceAdded = true;
            }

            ra(support);
        }
        catch (System.Exception exception) {
            // Only a reference that was actually added is released, so an exception thrown before
            // the increment does not drive ki down.
            if (referenceAdded) {
                CleanupOnFailure(support, exception);
            }

            // GetErrorMessage returns the text most recently stored in support, and the caught
            // exception becomes the inner exception.
            ThrowLoadException(GetErrorMessage((cm*)support), exception);
        }
        catch {
            // Same cleanup for throws that are not System.Exception objects, with null standing in
            // for the exception that cannot be captured.
            if (referenceAdded) {
                CleanupOnFailure(support, null);
            }

            ThrowLoadException(GetErrorMessage((cm*)support), null);
        }
    }

    /// <summary>
    /// The first 4 bytes of the cm block hold a GCHandle value. Converting it back gives the
    /// handle, and its Target is the stored string. A zero slot makes the conversion throw
    /// InvalidOperationException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe string GetErrorMessage(cm* message) {
        nint p = (nint)(*(int*)message);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
        return (string)handle.Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle instead of allocating a new one. The slot value
    /// stays the same, and every later read through GetErrorMessage sees target. Returns message so
    /// calls can be chained.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe cm* SetErrorMessage(cm* message, string target) {
        nint p = (nint)(*(int*)message);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
        handle.Target = (object)target;
        return message;
    }

    /// <summary>
    /// Frees the handle and then writes 0 to the slot, so a freed handle value is not left behind
    /// for a later read.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeMessageHandle(cm* message) {
        nint p = (nint)(*(int*)message);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
        handle.Free();
        *(int*)message = 0;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its value as a 4-byte int in the
    /// slot. Until SetErrorMessage runs, GetErrorMessage returns null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe cm* AllocateMessageHandle(cm* message) {
        System.IntPtr p = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)message = (int)p.ToPointer();
        return message;
    }

    /// <summary>
    /// Returns the lock handle boxed as a GCHandle value, or null when lockHandle is null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe System.ValueType GetLockHandle() {
        if (lockHandle != null) {
            nint handle = (nint)lockHandle;
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(handle);
        }

        return null;
    }

    /// <summary>
    /// lockHandle is already null when rp runs with the new object.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void SetLockObject(object value) {
        lockHandle = null;
        rp(value);
    }

    /// <summary>
    /// True exactly when rq() returns an object. EnterLock and ExitLock use that same object, and
    /// the Try versions check this first.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasLock() {
        return rq() != null;
    }

    /// <summary>
    /// Creates the lock object on first use and counts references. Example: with no lock, the first
    /// call sets the object, resets lockCount to 0 and raises it to 1; a second call only raises it
    /// to 2.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void AddLockReference() {
        if (!HasLock()) {
            SetLockObject(new object());
            lockCount = 0;
        }

        lockCount = lockCount + 1;
    }

    /// <summary>
    /// Each call must match an earlier AddLockReference. Two adds and two removes take lockCount
    /// from 2 to 0, and rr runs on that last remove. A remove with no earlier add takes the count
    /// to -1, and rr does not run.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void RemoveLockReference() {
        lockCount = lockCount - 1;
        if (lockCount == 0) {
            rr();
        }
    }

    /// <summary>
    /// Monitor.Enter on the object from rq(). With no lock object this throws
    /// ArgumentNullException, a case TryEnterLock avoids by checking HasLock first.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void EnterLock() {
        System.Threading.Monitor.Enter(rq());
    }

    /// <summary>
    /// Must run on the thread that entered. Monitor.Exit from a thread that does not own the lock
    /// throws SynchronizationLockException.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ExitLock() {
        System.Threading.Monitor.Exit(rq());
    }

    /// <summary>
    /// Returns false without blocking when no lock object exists. Otherwise it blocks until the
    /// monitor is acquired and returns true.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryEnterLock() {
        bool result = false;
        if (HasLock()) {
            EnterLock();
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Releases the monitor only when a lock object exists. _atexit_helper calls it from a finally
    /// block, so the lock is released even when registration fails.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryExitLock() {
        bool result = false;
        if (HasLock()) {
            ExitLock();
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Adds a reference, creating the lock object if needed, and reports whether a lock object now
    /// exists. The _initatexit functions set up their lists only when this returns true.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeLock() {
        AddLockReference();
        return HasLock();
    }

    /// <summary>
    /// Drops one reference, balancing one earlier InitializeLock or AddLockReference.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ReleaseLock() {
        RemoveLockReference();
    }

    /// <summary>
    /// Appends func to an exit list described by three caller-owned values: the capacity in entries
    /// and the encoded begin and end pointers. It returns 0 when func was stored, and -1 when func
    /// is null, no lock object exists or the memory could not be obtained. The update runs under
    /// the module lock, and begin and end are written back encoded only after func is in place.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e) {
        delegate*<void>* end;
        delegate*<void>* begin;
        int usedBytes;
        delegate*<void> registered = null;
        // A null function is refused before the lock is touched.
        if (func == null) {
            return -1;
        }

        if (TryEnterLock()) {
            try {
                try {
                    // Both pointers are stored encoded and must be decoded before the byte
                    // distance between them means anything.
                    begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
                    end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
                    usedBytes = (int)((nint)end - (nint)begin);
                    // Full test: usedBytes / 4 is the number of stored entries, and the list grows
                    // when that reaches the capacity. Capacity 32 with 32 entries gives 31 < 32,
                    // so it grows; with 31 entries, 31 < 31 is false and func fits. A capacity of
                    // 0 wraps 0 - 1 to the largest uint, so the test never passes then.
                    if (*__pexit_list_size - 1u < (uint)usedBytes >> 2) {
                        try {
                            // Growth doubles small lists and adds a fixed 2048 bytes to large
                            // ones. Capacity 32 gives 128 plus 128, a 256-byte block with capacity
                            // 64. Capacity 1000 gives 4000 plus 2048, a 6048-byte block with
                            // capacity 1512.
                            uint listBytes = *__pexit_list_size * 4u;
                            uint growBytes;
                            if (listBytes < 2048u) {
                                growBytes = listBytes;
                            }
                            else {
                                growBytes = 2048u;
                            }

                            // ReAllocHGlobal may move the block, so begin and end are rebuilt from
                            // the returned address, with end keeping its byte offset from begin.
                            System.IntPtr newList = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(new System.IntPtr((void*)begin), new System.IntPtr((int)(listBytes + growBytes)));
                            end = (delegate*<void>*)((nint)newList.ToPointer() + usedBytes);
                            begin = (delegate*<void>*)newList.ToPointer();
                            uint listSize = *__pexit_list_size;
                            uint growSize;
                            // The entry increase is capped at 512, the same limit as the 2048-byte
                            // cap at 4 bytes per entry. Capacity therefore stays equal to the
                            // block size divided by 4.
                            if (512u < listSize) {
                                growSize = 512u;
                            }
                            else {
                                growSize = listSize;
                            }

                            *__pexit_list_size = listSize + growSize;
                        }
                        catch (System.OutOfMemoryException) {
                            // Fallback when the larger block cannot be obtained: it asks for only
                            // 16 more bytes, four entries, and shifts end by the distance it had
                            // from the old begin. If this request also throws, the outer catch
                            // ends the attempt with func not stored.
                            System.IntPtr newList = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(new System.IntPtr((void*)begin), new System.IntPtr((int)(*__pexit_list_size * 4u + 16u)));
                            end = (delegate*<void>*)((nint)newList.ToPointer() - (nint)begin + (nint)end);
                            begin = (delegate*<void>*)newList.ToPointer();
                            *__pexit_list_size = *__pexit_list_size + 4u;
                        }
                    }

                    *end = func;
                    // Entries are 4 bytes each, so end moves forward by 4 after the store.
                    end = (delegate*<void>*)((nint)end + 4);
                    // registered records that the store happened, and the method returns 0 only in
                    // that case.
                    registered = func;
                    *__ponexitbegin_e = (delegate*<void>*)EncodePointer((void*)begin);
                    *__ponexitend_e = (delegate*<void>*)EncodePointer((void*)end);
                }
                catch (System.OutOfMemoryException) {
                }
            }
            finally {
                // The lock is released here both on success and after a caught out-of-memory
                // error.
                TryExitLock();
            }

            // If an out-of-memory error was caught before the store, registered is still null and
            // the method falls through to -1.
            if (registered != null) {
                return 0;
            }
        }

        return -1;
    }

    /// <summary>
    /// When a lock is available, allocates a 128-byte block, room for 32 entries of 4 bytes. It
    /// stores the block encoded in ky, copies that same value to lc, sets kz to 32 and returns 1.
    /// Without a lock nothing is assigned and it returns 0.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m() {
        int result = 0;
        if (InitializeLock()) {
            System.IntPtr list = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            ky = (delegate*<void>*)EncodePointer(list.ToPointer());
            lc = ky;
            kz = 32;
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Sets up the app-domain exit list as an empty 128-byte block of 32 entries, with begin and
    /// end both holding the encoded start address. It returns 1 whether or not the lock was
    /// available; without a lock the three fields keep their previous values.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain() {
        if (InitializeLock()) {
            System.IntPtr list = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(list.ToPointer());
            // End equal to begin is what _atexit_helper reads as zero stored entries.
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }

        return 1;
    }

    /// <summary>
    /// Returns the handle of the module that defines b.ThisModule, the module ResolveMethodPointer
    /// resolves tokens against.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle() {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the incoming pointer value as a metadata method token, not an address. It is cast to
    /// int, resolved against this module, and the method's native entry point from
    /// GetFunctionPointer is returned as a callable pointer. A value that is not a method token of
    /// this module makes ResolveMethodHandle throw.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
        System.IntPtr functionPointer;
        System.RuntimeMethodHandle methodHandle;
        System.ModuleHandle module = GetThisModuleHandle();
        methodHandle = module.ResolveMethodHandle((int)methodToken);
        functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
