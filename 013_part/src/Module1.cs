internal partial class Module1 {
    /// <summary>
    /// FixedAddressValueType keeps the static that follows at one address for the life of its
    /// application domain, so native code can hold a pointer to it. Every field in this group
    /// carries the same attribute.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress VtablesInitProgress;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int UninitializedFlag;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress NativeInitProgress;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int InitializedFlag;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress PerProcessInitProgress;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool IsDefaultDomain;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress PerAppDomainInitProgress;
    /// <summary>
    /// This field is typed as a pointer to parameterless unmanaged function pointers
    /// (delegate*&lt;void&gt;*), so each element can be invoked directly without a managed
    /// delegate. The pointer carries no length of its own.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* LockHandle;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int LockRefCount;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// DecodePointer and EncodePointer import the kernel32 functions of those names. The
    /// reliability contract tells constrained execution regions that the call succeeds without
    /// corrupting state. SuppressUnmanagedCodeSecurity skips the per-call permission check for
    /// unmanaged code.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    /// <summary>
    /// A value produced by EncodePointer is only meaningful to DecodePointer in the same process,
    /// because the encoding depends on a per-process secret.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    /// <summary>
    /// There is no DllImport here. The Unmanaged flag marks the body as native code, and
    /// PreserveSig keeps the uint result exactly as declared. STAThread sets a single-threaded COM
    /// apartment when this method is the thread's entry point.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.STAThread]
    internal static extern uint _WinMainCRTStartup();

    /// <summary>
    /// ThisCall passes p0 as the native member's this pointer, as with every ThisCall import below.
    /// SetLastError makes the runtime save the thread's last-error code after the call for
    /// Marshal.GetLastWin32Error. ChildOnRename treats a null result as having no parent.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COfmNode* GetParentNode(COfmNode* p0);

    /// <summary>
    /// The native function returns a one-byte C++ bool, hence MarshalAs U1. Without it the
    /// marshaller would read a four-byte Win32 BOOL instead.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsNodeValid(COfmNode* p0);

    /// <summary>
    /// ChildCanModify and PluginCanModify consult this, and only after the node's byte at offset
    /// 138 is zero.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool NodeCanModify(COfmNode* p0);

    /// <summary>
    /// Cdecl leaves the caller to pop the arguments, whereas with StdCall the callee does. The
    /// parameters follow the CRT order: destination, destination size, source, count.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int strncpy_s(sbyte* p0, uint p1, sbyte* p2, uint p3);

    /// <summary>
    /// This is a StdCall Win32 import. Like the others it takes raw pointers, so the buffer p2 must
    /// be native memory of at least p3 characters.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int LoadStringA(HINSTANCE__* p0, uint p1, sbyte* p2, int p3);

    /// <summary>
    /// AfxGetApp reads the application pointer from offset 4 of the state returned here.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyXmlNode(CXMLNode* p0);

    /// <summary>
    /// This is the two-argument overload. The four-argument CopyXmlNode further down also takes a
    /// CXMLutil and a z pointer, and the compiler picks between them by argument list.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CXMLNode* CopyXmlNode(CXMLNode* p0, CXMLNode* p1);

    /// <summary>
    /// PluginBuildContextMenu calls this with a menu handle read out of a CMenu and a flag value of
    /// 0 or 2.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EnableMenuItem(HMENU__* p0, uint p1, uint p2);

    /// <summary>
    /// This is declared without DllImport. The MethodImpl flags mark its body as native, as for
    /// every other import that carries Unmanaged | PreserveSig alone.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void BuildTreeContextMenu(CAnalysisTree* p0, CMenu* p1, COfmNode* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RemoveDuplicateSeparators(CMenu* p0);

    /// <summary>
    /// PluginBuildContextMenu calls this with flags 0, so items are removed by command ID rather
    /// than by position.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RemoveMenu(HMENU__* p0, uint p1, uint p2);

    /// <summary>
    /// PluginBuildContextMenu passes the plugin node here, cast to COfmViewNode*, to get the base
    /// menu before tailoring it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void BuildViewNodeContextMenu(COfmViewNode* p0, CMenu* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ArchiveWriteCount(CArchive* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ArchiveReadCount(CArchive* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ArchiveSerializeString(CArchive* p0, ATL.aa* p1, int p2);

    /// <summary>
    /// On the store path SerializeIntElements writes through this. Since the import returns void,
    /// no outcome is checked.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ArchiveWrite(CArchive* p0, void* p1, uint p2);

    /// <summary>
    /// On the load path SerializeIntElements compares this uint result with the byte count
    /// requested and raises an archive exception when they differ.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ArchiveRead(CArchive* p0, void* p1, uint p2);

    /// <summary>
    /// This takes an int cause and an optional name pointer. SerializeIntElements passes 3 and
    /// null.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxThrowArchiveException(int p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreePlexChain(CPlex* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint StringHash(sbyte* p0);

    /// <summary>
    /// CompareElements treats a zero result as a match between the string object p0 and the char
    /// string p1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StringCompare(ATL.aa* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateMemory(uint p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPlex* CreatePlex(CPlex** p0, uint p1, uint p2);

    /// <summary>
    /// SerializeIntElements and CompareElements raise this when a required pointer is null.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();

    /// <summary>
    /// There are three ConstructString overloads. They differ only in whether the second parameter
    /// is a char string, another string object, or absent.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.aa* ConstructString(ATL.aa* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DestroyIconHandle(HICON__* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InsertTreeItem(CTreeCtrl* p0, _TREEITEM* p1, uint p2, sbyte* p3, int p4, int p5, uint p6, uint p7, int p8);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPaneGetter(CGetOfmPanes* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CGetOfmPanes* ConstructPaneGetter(CGetOfmPanes* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CAnalysisPane* GetAnalysisPane(CGetOfmPanes* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _TREEITEM* InsertTreeNode(COfmTreeCntl* p0, COfmNode* p1, _TREEITEM* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COfmViewNode* ConstructViewNode(COfmViewNode* p0, uint p1, EMainViewNodes p2, enumOfmModules p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxClassInit(CRuntimeClass* p0);

    /// <summary>
    /// Its result is what GetChildRuntimeClass, GetPluginRuntimeClass and GetServiceRuntimeClass
    /// each return.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CRuntimeClass* GetBaseRuntimeClass();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyStringArray(CStringArray* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CStringArray* ConstructStringArray(CStringArray* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CBCGPRibbonButton* ConstructRibbonButton(CBCGPRibbonButton* p0, uint p1, sbyte* p2, int p3, int p4, int p5);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyRibbonButton(CBCGPRibbonButton* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* WindowFromHandle(HWND__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyDefaultProperties(CDefaultProperties* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COfmProperties* CopyProperties(COfmProperties* p0, COfmProperties* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyProperties(COfmProperties* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyCmdMessage(COfmCmdMessage* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetEventId(CEventArgs* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CExplorerMainNode* ConstructExplorerMainNode(CExplorerMainNode* p0, uint p1, EMainViewNodes p2, enumOfmModules p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyNodeMapper(CNodeMapper* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyExplorerMainNode(CExplorerMainNode* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CAnalysisNode* CopyAnalysisNode(CAnalysisNode* p0, CAnalysisNode* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CMainNodeUser* ConstructMainNodeUser(CMainNodeUser* p0, EMainViewNodes p1, enumOfmModules p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyAnalysisNode(CAnalysisNode* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CAnalysisNode* ConstructAnalysisNode(CAnalysisNode* p0, EMainViewNodes p1, enumOfmModules p2);

    /// <summary>
    /// The two AssignString overloads take either a char string or another string object as the
    /// source.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.aa* AssignString(ATL.aa* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.aa* ConstructString(ATL.aa* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyString(ATL.aa* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetStringBuffer(ATL.bk* p0);

    /// <summary>
    /// ThrowComError raises this for the one HRESULT it tests explicitly.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.aa* AssignString(ATL.aa* p0, ATL.aa* p1);

    /// <summary>
    /// This DeleteArray overload also takes a uint. FreeBstrData uses the single-argument form
    /// declared further down.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0, uint p1);

    /// <summary>
    /// This is the single-argument delete that DeleteObject forwards to.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    /// <summary>
    /// The @ is needed because new is a C# keyword. CreatePluginObject allocates its 336-byte block
    /// through this and handles a null return.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    /// <summary>
    /// FreeBstrData uses this to free the narrow string cached by BstrToAnsi.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0);

    /// <summary>
    /// This delete takes a uint second argument. The compiler tells it apart from the managed
    /// delete(void*, void*) by that argument's type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.aa* GetNodeName(COfmNode* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyNode(COfmNode* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StringCompareNoCase(ATL.aa* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetXmlValue(CXMLNode* p0, ATL.aa* p1, sbyte* p2, sbyte* p3, eXMLValueType p4);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GUIDToString(_GUID* p0, ATL.aa* p1);

    /// <summary>
    /// The native _GUID is returned by value. ToSystemGuid converts such a struct into a
    /// System.Guid.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern _GUID CreateGUID();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool SetXmlAttribute(CXMLNode* p0, sbyte* p1, sbyte* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsXmlNodeEmpty(CXMLNode* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HICON__* ExtractImageIcon(CBCGPToolBarImages* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int LoadImages(CBCGPToolBarImages* p0, uint p1, HINSTANCE__* p2, int p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetImageSize(CBCGPToolBarImages* p0, tagSIZE p1, int p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyImages(CBCGPToolBarImages* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CBCGPToolBarImages* ConstructImages(CBCGPToolBarImages* p0);

    /// <summary>
    /// AddCategoryImage uses this for small images and GetLargeImages for large ones.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CBCGPToolBarImages* GetSmallImages(CBCGPRibbonCategory* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CMainFrame* GetMainFrame(CGetOfmPanes* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CXMLNode* CopyXmlNode(CXMLNode* p0, CXMLutil* p1, z* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe z* FindProjectChild(CXMLutil* p0, z* p1, sbyte* p2, sbyte* p3, z* p4, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p5);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetProjXML(CXMLutil** p0, sbyte* p1, sbyte* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LinkAnalysisNode(CAnalysisNode* p0, CAnalysisNode* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AttachAnalysisNode(CAnalysisNode* p0, COfmNode* p1);

    /// <summary>
    /// This is the C++ runtime helper behind dynamic_cast. Its arguments are the object, a vftable
    /// offset, source and target type descriptors, and a flag marking reference casts.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetViewTarget(CAnalysisNode* p0, COfmViewTarget* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CXMLNode* AddXmlChild(CXMLNode* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    /// <summary>
    /// BstrToAnsi fills its narrow-string cache from this. FreeBstrData later releases the result
    /// with the single-argument DeleteArray.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* ConvertBstrToString(char* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe z* GetXmlElement(CXMLNode* p0, z* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CXMLNode* FindXmlChild(CXMLNode* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CXMLNode* FindXmlDescendant(CXMLNode* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CXMLNode* FindXmlChildByAttribute(CXMLNode* p0, sbyte* p1, sbyte* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetXmlAttribute(CXMLNode* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ReadXmlValue(CXMLNode* p0, cg* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CXMLNode* FindXmlChildByAttribute(CXMLNode* p0, sbyte* p1, sbyte* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CXMLNode* SaveAnalysisNode(CAnalysisNode* p0, CXMLNode* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, sbyte* p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetProjectName(CAnalysisNode* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RefreshTreeNode(CAnalysisTree* p0, COfmNode* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetNodeText(COfmNode* p0, ATL.aa* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FindInString(ATL.aa* p0, sbyte* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool UpdateWithTemplate(CAnalysisNode* p0, CXMLNode* p1, sbyte* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool HasXmlChildren(CXMLNode* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsValidXmlNode(CXMLNode* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CXMLNode* CreateAnalysisXml(CAnalysisNode* p0, CXMLNode* p1, sbyte* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetOfmXMLLabel(eNodeLabels p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CompareNodes(COfmNode* p0, COfmNode* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COfmNode* GetChildNode(COfmNode* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.aa* ConstructString(ATL.aa* p0, ATL.aa* p1);

    /// <summary>
    /// ConstructBstrData copies a BSTR byte for byte through this, sized by SysStringByteLen.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SysStringByteLen(char* p0);

    /// <summary>
    /// ConstructBstrData reports a failed copy allocation through this.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _com_issue_error(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _com_issue_errorex(int p0, IUnknown* p1, _GUID* p2);

    /// <summary>
    /// FreeBstrData releases the wide string at offset 0 of a data block through this.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SysFreeString(char* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CBCGPRibbonCategory* GetRibbonCategory(CBCGPRibbonBar* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.aa* AppendString(ATL.aa* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool OfmSendEvent(CEventArgs* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetEventData(CEventArgs* p0, void* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyStatusAction(CStatusWindowUpdateAction* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CStatusWindowUpdateAction* ConstructStatusAction(CStatusWindowUpdateAction* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEventArgs(CEventArgs* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEventArgs* ConstructEventArgs(CEventArgs* p0, OFM_RTTI* p1, uint p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CDocument* PlugInViewStart(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetAnalysisGuid(CAnalysisNode* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TermComModule(ATL.CAtlComModule* p0);

    /// <summary>
    /// SystemTimeToVariantTime and VariantTimeToSystemTime are the OLE Automation conversions
    /// between a SYSTEMTIME struct and a double variant time. Both return nonzero on success and 0
    /// on failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SystemTimeToVariantTime(_SYSTEMTIME* p0, double* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LocalFree(void* p0);

    /// <summary>
    /// RegisterWindowMessageId stores this result in pb.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint RegisterWindowMessageA(sbyte* p0);

    /// <summary>
    /// ThrowComError uses this for every HRESULT other than the one it turns into a memory
    /// exception.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantTimeToSystemTime(double p0, _SYSTEMTIME* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StringCompareCollate(ATL.aa* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetPropertyName(COfmProperty* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsPropertyVisible(COfmProperty* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ApplyPropertyItem(COfmProperty* p0, CXTPPropertyGridItem* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SendMessageA(HWND__* p0, uint p1, uint p2, int p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COfmEntity* GetCurrentEntity(CEntities* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEntities* Entities();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetEntityCount(CEntities* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ConstructCmdTarget(CCmdTarget* p0);

    /// <summary>
    /// The __Cxx helpers declared from here on belong to the C++ runtime's exception handling and
    /// use Cdecl.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AfxMessageBox(sbyte* p0, uint p1, uint p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyCmdTarget(CCmdTarget* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CBCGPRibbonPanel* AddRibbonPanel(CBCGPRibbonCategory* p0, sbyte* p1, HICON__* p2, CRuntimeClass* p3, int p4, int p5);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetPanelName(CBCGPRibbonPanel* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CBCGPRibbonPanel* GetRibbonPanel(CBCGPRibbonCategory* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetPanelCount(CBCGPRibbonCategory* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RecalcRibbonLayout(CBCGPRibbonBar* p0, int p1, int p2);

    /// <summary>
    /// AddCategoryImage returns this result directly. The int third argument it passes is 1 only
    /// for the first image in a list.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddImage(CBCGPToolBarImages* p0, HBITMAP__* p1, int p2);

    /// <summary>
    /// AddCategoryImage treats a zero count as meaning the list is empty.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetImageCount(CBCGPToolBarImages* p0);

    /// <summary>
    /// AddCategoryImage calls this with 1 on each bitmap before adding it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PrepareBitmap(HBITMAP__* p0, int p1);

    /// <summary>
    /// This is the large-image counterpart to GetSmallImages.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CBCGPToolBarImages* GetLargeImages(CBCGPRibbonCategory* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWinThread* AfxGetThread();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SerializeProperty(COfmProperty* p0, CArchive* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyProperty(COfmProperty* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    /// <summary>
    /// Sleep takes its duration in milliseconds.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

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
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    /// <summary>
    /// The four _Init_thread_ helpers are the C++ runtime's guards for thread-safe initialization
    /// of function-local statics.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool _Init_thread_wait(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();

    /// <summary>
    /// Forwards to DestroyAnalysisNode with the same address cast to CAnalysisNode*. The cast
    /// changes only the pointer's static type, so the view node's own memory is destroyed as an
    /// analysis node.
    /// </summary>
    internal static unsafe void DestroyViewNode(COfmViewNode* viewNode) {
        DestroyAnalysisNode((CAnalysisNode*)viewNode);
    }

    /// <summary>
    /// GetPluginRuntimeClass and GetServiceRuntimeClass return the same call's result, so none of
    /// the three reports a record of its own.
    /// </summary>
    internal static unsafe CRuntimeClass* GetChildRuntimeClass() {
        return GetBaseRuntimeClass();
    }

    /// <summary>
    /// Reports success without reading child, ParentNode or strFile. A caller that checks the
    /// result therefore continues as if the XML had been read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ChildReadXml(CNodeInternalPlugInChild* child, CXMLNode* ParentNode, sbyte* strFile) {
        return true;
    }

    /// <summary>
    /// Like ChildReadXml, nothing is written and true is returned, so callers treat the write as
    /// done.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ChildWriteXml(CNodeInternalPlugInChild* child, CXMLNode* ParentNode, sbyte* strFile) {
        return true;
    }

    /// <summary>
    /// Copies nothing: neither child nor rhs is read or changed, so the child keeps its own state
    /// after the call.
    /// </summary>
    internal static unsafe void ChildCopyFrom(CNodeInternalPlugInChild* child, CAnalysisNode* rhs) {
    }

    /// <summary>
    /// Always yields null, so a caller gets no document for a child node. PluginOpenDocument, by
    /// contrast, launches a dashboard for the plugin node.
    /// </summary>
    internal static unsafe CDocument* ChildOpenDocument(CNodeInternalPlugInChild* child, CAnalysisNode* pNode) {
        return null;
    }

    /// <summary>
    /// Returns null for any template, so no template XML node is produced for a child.
    /// </summary>
    internal static unsafe CXMLNode* ChildGetTemplateNode(CNodeInternalPlugInChild* child, COfmMultiDocTemplate* pT) {
        return null;
    }

    /// <summary>
    /// Passes the old name to yn along with the child's parent, but only when all of these hold:
    /// the byte at offset 138 of the child is zero, the name pointer is non-null, the name is not
    /// empty, and GetParentNode yields a parent. Otherwise the rename is dropped silently.
    /// </summary>
    internal static unsafe void ChildOnRename(CNodeInternalPlugInChild* child, sbyte* strOldName) {
        // A nonzero byte at offset 138 acts as a veto, as in ChildCanModify and PluginCanModify,
        // and ends the method before the name is scanned. A null strOldName is rejected here,
        // before it is dereferenced.
        if (*(byte*)((nint)child + 138) == 0 && strOldName != null) {
            // end walks forward to the terminating zero byte, so end minus strOldName gives the
            // string length.
            sbyte* end = strOldName;
            // This guard is needed because a do-while body runs once before its test; for an empty
            // name it would step end past the terminator and keep reading. With the guard, ""
            // leaves end equal to strOldName (length 0), while "ab" advances end twice (length 2).
            if (*strOldName != 0) {
                do {
                    end = end + 1;
                } while (*end != 0);
            }
            // The length is cast to nuint and tested against zero, so only a non-empty name
            // reaches the parent lookup.
            if ((nuint)((nint)end - (nint)strOldName) > 0) {
                // GetParentNode is a thiscall on the child, and its result is reinterpreted as
                // CNodeInternalPlugin*. A null parent simply skips the call to yn.
                CNodeInternalPlugin* parent = (CNodeInternalPlugin*)GetParentNode((COfmNode*)child);
                if (parent != null) {
                    yn(parent, child, strOldName);
                }
            }
        }
    }

    /// <summary>
    /// A nonzero byte at offset 138 refuses modification without asking the node. Only when that
    /// byte is zero does NodeCanModify decide. PluginCanModify applies the same rule to plugin
    /// nodes.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ChildCanModify(CNodeInternalPlugInChild* child) {
        bool canModify;
        if (*(byte*)((nint)child + 138) != 0) {
            canModify = false;
        } else {
            canModify = NodeCanModify((COfmNode*)child);
        }
        return canModify;
    }

    /// <summary>
    /// Moves nCount 32-bit integers between pElements and the archive in one direction, chosen by
    /// the archive's mode bit: loading fills the array, storing copies it out. The data moves in
    /// chunks so that each byte count stays inside a uint.
    /// </summary>
    internal static unsafe void SerializeIntElements(CArchive* ar, int* pElements, int nCount) {
        // 536870911 elements times 4 bytes is 2147483644, the largest multiple of 4 that fits in a
        // signed 32-bit int. This guarantees that chunk * 4 never overflows the byte count passed
        // to ArchiveRead or ArchiveWrite.
        const uint maxElementsPerChunk = 536870911u;
        // 3 is the cause passed to AfxThrowArchiveException when a read returns fewer bytes than
        // requested. The constant's own name marks it as the end-of-file cause.
        const int archiveEndOfFile = 3;
        // A zero count with a null array is allowed and does nothing, because the loop never runs.
        // A nonzero count with a null array is rejected before any archive access.
        if (nCount != 0 && pElements == null) {
            AfxThrowInvalidArgException();
        }
        // Bit 0 of the int at offset 24 of the archive chooses the direction: set means read into
        // the array, clear means write from it. It is read once, so the direction cannot change
        // partway through.
        bool isLoading = (*(int*)((nint)ar + 24) & 1) != 0;
        // nCount is reinterpreted as unsigned, and remaining counts elements, not bytes.
        uint remaining = (uint)nCount;
        int* current = pElements;
        while (remaining > 0u) {
            // For example, nCount 1000000000 gives a first chunk of 536870911 elements (2147483644
            // bytes), then a second of 463129089 elements (1852516356 bytes), after which
            // remaining is 0. Any count up to 536870911 moves in a single chunk.
            uint chunk = remaining >= maxElementsPerChunk ? maxElementsPerChunk : remaining;
            uint byteCount = chunk * 4u;
            if (isLoading) {
                // A short read counts as failure. ArchiveRead must return exactly the bytes
                // requested, otherwise an archive exception with cause 3 is raised and the loop
                // stops.
                if (ArchiveRead(ar, current, byteCount) != byteCount) {
                    AfxThrowArchiveException(archiveEndOfFile, null);
                    return;
                }
            } else {
                // Storing returns nothing, so this path makes no short-write check.
                ArchiveWrite(ar, current, byteCount);
            }
            remaining -= chunk;
            // Arithmetic on int* steps by whole elements, so adding chunk advances current by
            // chunk * 4 bytes. This keeps current in step with the bytes just transferred.
            current += chunk;
        }
    }

    /// <summary>
    /// Despite its name, this answers only equality. It returns 1 when StringCompare reports 0 for
    /// the string object pElement1 and the char string behind pElement2, and 0 otherwise. For
    /// example, "abc" against "abc" gives 1, and "abc" against "abd" gives 0; the result is never
    /// an ordering.
    /// </summary>
    internal static unsafe int CompareElements(ATL.aa* pElement1, sbyte** pElement2) {
        // pElement2 is dereferenced below and pElement1 becomes the this pointer of a thiscall, so
        // a null in either is refused first.
        if (pElement1 == null || pElement2 == null) {
            AfxThrowInvalidArgException();
        }
        // pElement2 points at a pointer; this extra dereference yields the zero-terminated string
        // itself.
        sbyte* element = *pElement2;
        return StringCompare(pElement1, element) == 0 ? 1 : 0;
    }

    /// <summary>
    /// This two-pointer overload of delete has an empty body and releases nothing. It is distinct
    /// from the single-pointer extern delete and from delete(void*, uint); the compiler picks among
    /// them by the second argument's type.
    /// </summary>
    internal static unsafe void delete(void* memory, void* place) {
    }

    /// <summary>
    /// Does nothing with obj, so the object is left unchanged.
    /// </summary>
    internal static unsafe void InitializeObject(CObject* obj) {
    }

    /// <summary>
    /// Releases memory through the single-argument extern delete. CreatePluginObject hands this
    /// method's address to the cleanup path that runs when construction fails.
    /// </summary>
    internal static unsafe void DeleteObject(void* memory) {
        delete(memory);
    }

    internal static unsafe CObject* CreatePluginObject() {
        CNodeInternalPlugin* memory = (CNodeInternalPlugin*)@new(336u);
        // constructed becomes true only after xt returns. If xt throws, the finally block still
        // sees false and knows construction never finished.
        bool constructed = false;
        CNodeInternalPlugin* plugin;
        try {
            if (memory != null) {
                // xt receives the raw block, and 336 bytes is the whole allocation it gets. The
                // size passed to @new must therefore cover the object xt builds there.
                plugin = xt(memory);
            } else {
                plugin = null;
            }
            // Both the null path and the constructed path reach this line, so the cleanup below
            // never runs after success, including when allocation returned null.
            constructed = true;
        } finally {
            if (!constructed) {
                // This runs only when construction failed. The address of DeleteObject and the raw
                // block go to ___CxxCallUnwindDelDtor. The exception then continues out of the
                // method, because finally does not catch it.
                ___CxxCallUnwindDelDtor(&DeleteObject, memory);
            }
        }
        return (CObject*)plugin;
    }

    /// <summary>
    /// Returns the same result as GetChildRuntimeClass and GetServiceRuntimeClass.
    /// </summary>
    internal static unsafe CRuntimeClass* GetPluginRuntimeClass() {
        return GetBaseRuntimeClass();
    }

    /// <summary>
    /// Returns true without reading ParentNode, so loading a plugin node from XML always reports
    /// success.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PluginLoadXml(CNodeInternalPlugin* plugin, CXMLNode* ParentNode) {
        return true;
    }

    /// <summary>
    /// Returns true without writing anything to ParentNode.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PluginSaveXml(CNodeInternalPlugin* plugin, CXMLNode* ParentNode) {
        return true;
    }

    /// <summary>
    /// Returns true and ignores both strFile and the XML node.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PluginReadXml(CNodeInternalPlugin* plugin, CXMLNode* ParentNode, sbyte* strFile) {
        return true;
    }

    /// <summary>
    /// Opens every plugin node as a dashboard: pNode goes to LaunchDashBoard with
    /// eDocType.Dashboard, and the plugin pointer is not used. Whatever LaunchDashBoard returns,
    /// null included, is passed back unchanged.
    /// </summary>
    internal static unsafe CDocument* PluginOpenDocument(CNodeInternalPlugin* plugin, CAnalysisNode* pNode) {
        return LaunchDashBoard(eDocType.Dashboard, pNode);
    }

    /// <summary>
    /// Always returns null, so pData never yields tooltip text.
    /// </summary>
    internal static unsafe sbyte* PluginGetToolTip(CNodeInternalPlugin* plugin, CXMLNode* pData) {
        return null;
    }

    /// <summary>
    /// Starts from the generic view-node menu, then tailors it in order: two commands are removed,
    /// separators are tidied, and one command is enabled or disabled according to the node's byte
    /// at offset 138. The base menu must be built first, since the removals act on its items.
    /// </summary>
    internal static unsafe void PluginBuildContextMenu(CNodeInternalPlugin* plugin, CMenu* pMenu) {
        // The plugin pointer is passed as a COfmViewNode*, which is the same address seen through
        // the view-node type.
        BuildViewNodeContextMenu((COfmViewNode*)plugin, pMenu);
        // The HMENU stored at offset 4 of the CMenu goes straight to Win32. Flags 0 selects by
        // command ID, so each removal targets that ID wherever it sits, and nothing is removed if
        // the ID is absent.
        RemoveMenu(*(HMENU__**)((nint)pMenu + 4), 22991u, 0u);
        RemoveMenu(*(HMENU__**)((nint)pMenu + 4), 23030u, 0u);
        // This runs after both removals, so it sees the menu with those items already gone.
        RemoveDuplicateSeparators(pMenu);
        int flags;
        // The flag is 0 when the byte at offset 138 is zero, and 2 otherwise. For EnableMenuItem
        // these are the Win32 MF_ENABLED and MF_DISABLED states with MF_BYCOMMAND (0), so a
        // nonzero byte disables the item by its command ID.
        if (*(byte*)((nint)plugin + 138) == 0) {
            flags = 0;
        } else {
            flags = 2;
        }
        int enableFlags = flags;
        EnableMenuItem(*(HMENU__**)((nint)pMenu + 4), 23028u, (uint)enableFlags);
    }

    /// <summary>
    /// Mirrors ChildCanModify for the plugin node: a nonzero byte at offset 138 returns false,
    /// otherwise NodeCanModify decides. Changing one rule without the other would let a plugin and
    /// its children disagree on whether they can be modified.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PluginCanModify(CNodeInternalPlugin* plugin) {
        bool canModify;
        if (*(byte*)((nint)plugin + 138) != 0) {
            canModify = false;
        } else {
            canModify = NodeCanModify((COfmNode*)plugin);
        }
        return canModify;
    }

    /// <summary>
    /// Returns the narrow-character form of a _bstr_t, converting on the first request and caching
    /// the result. The _bstr_t points to a data block whose offset 0 holds the wide string and
    /// offset 4 the cached narrow copy.
    /// </summary>
    internal static unsafe sbyte* BstrToAnsi(_bstr_t* bstr) {
        _bstr_t.Data_t* data;
        sbyte* result;
        data = *(_bstr_t.Data_t**)bstr;
        // A _bstr_t with no data block yields null rather than an empty string.
        if (data != null) {
            // Conversion happens only while the cache slot is null. Later calls return the same
            // pointer without converting again, so the cache is not refreshed until FreeBstrData
            // clears it.
            if (*(sbyte**)((nint)data + 4) == null) {
                *(sbyte**)((nint)data + 4) = ConvertBstrToString(*(char**)data);
            }
            // The returned pointer belongs to the data block, and FreeBstrData frees it with
            // DeleteArray. Callers must not free it themselves, and it is valid only until that
            // call.
            result = *(sbyte**)((nint)data + 4);
        } else {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Initialises a _bstr_t data block in place: the narrow cache is cleared, the int at offset 8
    /// starts at 1, and offset 0 receives either a fresh copy of bstr or bstr itself. Returns data
    /// so the call can be chained.
    /// </summary>
    internal static unsafe _bstr_t.Data_t* ConstructBstrData(_bstr_t.Data_t* data, char* bstr, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool fCopy) {
        *(sbyte**)((nint)data + 4) = null;
        *(int*)((nint)data + 8) = 1;
        // A copy is made only when asked for and when there is something to copy. A null bstr with
        // fCopy true is stored as null without allocating.
        if (fCopy && bstr != null) {
            // SysStringByteLen gives the byte length and SysAllocStringByteLen copies exactly that
            // many bytes, so embedded zero characters survive the copy. For example, a 3-character
            // string is copied as 6 bytes.
            char* copy = SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
            *(char**)data = copy;
            // A non-null copy is already stored at offset 0, so the block is complete and the
            // method returns here.
            if (copy != null) {
                return data;
            }
            // A null copy means the allocation failed. The HRESULT reported is the same one
            // ThrowComError turns into AfxThrowMemoryException.
            _com_issue_error(-2147024882);
        }
        *(char**)data = bstr;
        // On this path the block adopts the caller's BSTR pointer. FreeBstrData later frees offset
        // 0 with SysFreeString, so with fCopy false the caller hands over ownership.
        return data;
    }

    /// <summary>
    /// Releases both strings a data block may hold and nulls each slot after freeing it. A second
    /// call then finds nulls and frees nothing twice. The int at offset 8 and the block itself are
    /// left untouched.
    /// </summary>
    internal static unsafe void FreeBstrData(_bstr_t.Data_t* data) {
        char* wideString = *(char**)data;
        if (wideString != null) {
            // The wide string at offset 0 is a BSTR, either copied or adopted by
            // ConstructBstrData, so it is released through SysFreeString.
            SysFreeString(wideString);
            *(char**)data = null;
        }
        sbyte* ansiString = *(sbyte**)((nint)data + 4);
        if (ansiString != null) {
            // The narrow cache filled by BstrToAnsi is released with the array form of delete.
            // After this, a later BstrToAnsi call would convert again.
            DeleteArray(ansiString);
            *(sbyte**)((nint)data + 4) = null;
        }
    }

    /// <summary>
    /// Detaches a _bstr_t from its data block: a non-null block is handed to yy, then the _bstr_t's
    /// pointer is nulled. A repeated call is therefore a no-op, and BstrToAnsi on it returns null.
    /// </summary>
    internal static unsafe void FreeBstr(_bstr_t* bstr) {
        _bstr_t.Data_t* data = *(_bstr_t.Data_t**)bstr;
        if (data != null) {
            yy(data);
            *(_bstr_t.Data_t**)bstr = null;
        }
    }

    /// <summary>
    /// Reads the GCHandle value stored as a 32-bit int at the start of root and returns the
    /// handle's target as an IStatus. A null target gives null; a target of another type makes the
    /// cast throw InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Velroren.Production.Common.Diagnostics.IStatus GetStatusRoot(cj* root) {
        nint handlePointer = new System.IntPtr(*(int*)root);
        // Converting a zero IntPtr to a GCHandle throws InvalidOperationException. So this must
        // not run before ConstructStatusRoot, or after FreeStatusRoot, which leaves the slot at 0;
        // SetStatusRoot and FreeStatusRoot share the same rule.
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (Velroren.Production.Common.Diagnostics.IStatus)handle.Target;
    }

    /// <summary>
    /// Changes which object the existing handle refers to. The handle value stays the same, so
    /// nothing is written back to root. GCHandle is a struct, but setting Target on this local copy
    /// still takes effect, because the target is held in the runtime's handle table rather than in
    /// the struct.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe cj* SetStatusRoot(cj* root, Velroren.Production.Common.Diagnostics.IStatus status) {
        nint handlePointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Target = status;
        // Returning root allows the call to be chained.
        return root;
    }

    /// <summary>
    /// Frees the handle and writes 0 into root, dropping the reference that kept the target alive.
    /// After that, a later Get, Set or second Free throws during the conversion instead of reusing
    /// a freed handle value.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeStatusRoot(cj* root) {
        nint handlePointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// Allocates a normal-strength GCHandle with no target and stores its value at root. A normal
    /// handle keeps any object later set through SetStatusRoot reachable until FreeStatusRoot runs.
    /// This must be called before the other three, since the slot is otherwise unset.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe cj* ConstructStatusRoot(cj* root) {
        // GCHandle.Alloc(null) yields a valid handle whose Target is null, so GetStatusRoot called
        // straight after construction returns null.
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(void**)root = handle.ToPointer();
        return root;
    }

    /// <summary>
    /// Creates a new OfmStatus and passes it to the plugin manager's RegisterIStatusImpl. Every
    /// call registers another, separate instance.
    /// </summary>
    internal static void RegisterStatus() {
        OFMCalcEngine.CPluginManager.Instance().RegisterIStatusImpl(new OfmStatus());
    }

    /// <summary>
    /// Shows the status dialog, creating it on first use. Once OfmStatus.sd holds a dialog, each
    /// later call only shows it, restores it if minimised and brings it to the front, without
    /// reloading the status.
    /// </summary>
    internal static void ShowStatusWindow() {
        if (OfmStatus.sd != null) {
            OfmStatus.sd.Show();
            // Show alone leaves a minimised window minimised, so the state is set back to Normal
            // before the window is brought to the front.
            if (OfmStatus.sd.WindowState == System.Windows.Forms.FormWindowState.Minimized) {
                OfmStatus.sd.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            OfmStatus.sd.BringToFront();
            return;
        }
        // The dialog is created only when the plugin manager has a top-level message-center
        // status. With none, nothing is shown and sd stays null, so the next call tries again.
        Velroren.Production.Common.Diagnostics.IStatus status = OFMCalcEngine.CPluginManager.Instance().GetTopLevelMessageCenterStatus();
        if (status != null) {
            OfmStatus.sd = new Velroren.Production.Ofm.Diagnostics.OfmStatusDialog();
            // A StatusClearer is constructed over the new dialog; this method keeps no reference
            // to it.
            new StatusClearer(OfmStatus.sd);
            // The status must implement IStatusReaderSource. Its IObjectSource<IStatusReader> view
            // supplies the reader loaded into the dialog, and loading happens before Show so the
            // dialog opens with content.
            Velroren.Production.Common.Diagnostics.IStatusReaderSource readerSource = status as Velroren.Production.Common.Diagnostics.IStatusReaderSource;
            OfmStatus.sd.LoadStatus(((Velroren.Production.Common.Diagnostics.IObjectSource<Velroren.Production.Common.Diagnostics.IStatusReader>)readerSource).GetSourcedObject());
            OfmStatus.sd.Show();
        }
    }

    /// <summary>
    /// Returns the top-level status counter chosen by kind, or -1 when no count can be given. That
    /// happens when there is no top-level status, when the status is not an OfmStatus (the as-cast
    /// yields null), or when kind is none of the five handled. Using -1 keeps "unavailable"
    /// separate from a real count of 0.
    /// </summary>
    internal static int GetStatusCount(CStatusWindowUpdateAction.Kind kind) {
        OfmStatus status = OFMCalcEngine.CPluginManager.Instance().GetTopLevelMessageCenterStatus() as OfmStatus;
        if (status == null) {
            return -1;
        }
        switch (kind) {
        case CStatusWindowUpdateAction.Kind.Errors:
            return status.TotalErrorCount;
        case CStatusWindowUpdateAction.Kind.Warnings:
            return status.TotalWarningCount;
        case CStatusWindowUpdateAction.Kind.Messages:
            return status.TotalMessageCount;
        case CStatusWindowUpdateAction.Kind.Exceptions:
            return status.TotalExceptionCount;
        case CStatusWindowUpdateAction.Kind.ExceptionsAndMessages:
            return status.TotalExceptionAndMessageCount;
        }
        return -1;
    }

    /// <summary>
    /// A third entry point, for services, that returns GetBaseRuntimeClass's result.
    /// </summary>
    internal static unsafe CRuntimeClass* GetServiceRuntimeClass() {
        return GetBaseRuntimeClass();
    }

    /// <summary>
    /// Turns an HRESULT into an MFC exception. The single code tested here becomes a memory
    /// exception, and any other code becomes an OLE exception carrying hr. MFC's throw helpers do
    /// not return, so the OLE exception is reached only for other codes.
    /// </summary>
    internal static void ThrowComError(int hr) {
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Passes the address of abo to _atexit_m; calling this twice passes the same address twice.
    /// </summary>
    internal static unsafe void RegisterExitCallback() {
        _atexit_m(&abo);
    }

    /// <summary>
    /// Stores in pb the ID that RegisterWindowMessageA returns for the name at nr. The API returns
    /// the same ID for the same name on each call and 0 on failure, so pb is 0 if registration
    /// failed.
    /// </summary>
    internal static unsafe void RegisterWindowMessageId() {
        pb = RegisterWindowMessageA(nr);
    }

    /// <summary>
    /// Adds a bitmap to a ribbon category's large or small image list and returns AddImage's
    /// result. Returns -1 without touching either list when the bitmap or the category is null.
    /// PrepareBitmap runs on the handle before AddImage receives it.
    /// </summary>
    internal static unsafe int AddCategoryImage(CBCGPRibbonCategory* pPlugInCategory, HBITMAP__* hBitmap, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bLargeImage) {
        if (hBitmap != null && pPlugInCategory != null) {
            CBCGPToolBarImages* images;
            if (bLargeImage) {
                images = GetLargeImages(pPlugInCategory);
            } else {
                images = GetSmallImages(pPlugInCategory);
            }
            PrepareBitmap(hBitmap, 1);
            // The third AddImage argument is 1 only while the chosen list is empty, so the first
            // bitmap added to each list gets 1 and later ones get 0. Large and small lists are
            // counted separately.
            int isFirstImage = GetImageCount(images) == 0 ? 1 : 0;
            return AddImage(images, hBitmap, isFirstImage);
        }
        return -1;
    }

    /// <summary>
    /// Constructs an EntityColorEditor over the plugin manager's current workspace; this method
    /// keeps no reference to it.
    /// </summary>
    internal static void LaunchEntityColorEditor() {
        new Velroren.Production.Ofm.Common.Controls.EntityColorEditor(OFMCalcEngine.CPluginManager.Instance().CurrentWorkspace);
    }

    /// <summary>
    /// Follows the same pattern for the dashboard cache editor: it is constructed over the current
    /// workspace and no reference is kept.
    /// </summary>
    internal static void LaunchDashboardCacheEditor() {
        new Velroren.Production.Ofm.Common.Controls.DashboardCacheControl.DashboardCacheEditor(OFMCalcEngine.CPluginManager.Instance().CurrentWorkspace);
    }

    /// <summary>
    /// Toggles the inspector: an active service is closed, and an inactive one is opened with the
    /// main window as its owner. If there is no service, nothing happens.
    /// </summary>
    internal static unsafe void ToggleSpectorService() {
        Velroren.Production.Ofm.Common.Inspection.SpectorService service = (Velroren.Production.Ofm.Common.Inspection.SpectorService)(object)Velroren.Production.Ofm.Common.OfmServices.SpectorService;
        // Casting to object forces a reference null test, bypassing any == operator the service
        // type might define.
        if ((object)service != null) {
            if (service.IsActivated) {
                service.CloseInspector();
            } else {
                HWND__* handle;
                CWnd* mainWindow = AfxGetMainWnd();
                if (mainWindow == null) {
                    handle = null;
                } else {
                    // The HWND stored at offset 32 of the CWnd becomes the owner. With no main
                    // window the owner is a zero handle, and the inspector is still opened.
                    handle = *(HWND__**)((nint)mainWindow + 32);
                }
                nint ownerHandle = new System.IntPtr(handle);
                service.OpenInspector(ownerHandle);
            }
        }
    }

    /// <summary>
    /// Toggles the annotation dialog the same way as ToggleSpectorService. The owner is the main
    /// window's HWND, or a zero handle when there is no main window.
    /// </summary>
    internal static unsafe void ToggleAddAnnotationService() {
        Velroren.Production.Ofm.Common.Controls.AnnotationControl.AnnotationControlService service = Velroren.Production.Ofm.Common.OfmServices.AnnotationControlService;
        if ((object)service != null) {
            if (service.IsActivated) {
                service.CloseAnnotationDialog();
            } else {
                HWND__* handle;
                CWnd* mainWindow = AfxGetMainWnd();
                if (mainWindow == null) {
                    handle = null;
                } else {
                    handle = *(HWND__**)((nint)mainWindow + 32);
                }
                nint ownerHandle = new System.IntPtr(handle);
                service.OpenAnnotationDialog(ownerHandle);
            }
        }
    }

    /// <summary>
    /// Forwards a current-entity change to the annotation service only while it is active. An
    /// inactive or absent service ignores the change.
    /// </summary>
    internal static void OnCurrentEntityChanged() {
        Velroren.Production.Ofm.Common.Controls.AnnotationControl.AnnotationControlService service = Velroren.Production.Ofm.Common.OfmServices.AnnotationControlService;
        if ((object)service != null && service.IsActivated) {
            service.HandleCurrentEntityChanged();
        }
    }

    /// <summary>
    /// Copies the key state into the interaction service's IsActivated flag when a service exists.
    /// </summary>
    internal static void CntrlKeyPressed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bStatus) {
        Velroren.Production.Ofm.Common.Interfaces.IInteractionService service = Velroren.Production.Ofm.Common.OfmServices.InteractionService;
        if ((object)service != null) {
            service.IsActivated = bStatus;
        }
    }

    /// <summary>
    /// Writes the same flag as CntrlKeyPressed, so whichever of the two methods ran last decides
    /// IsActivated.
    /// </summary>
    internal static void ShiftKeyPressed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bStatus) {
        Velroren.Production.Ofm.Common.Interfaces.IInteractionService service = Velroren.Production.Ofm.Common.OfmServices.InteractionService;
        if ((object)service != null) {
            service.IsActivated = bStatus;
        }
    }

    /// <summary>
    /// Converts the three narrow strings to managed strings and forwards them as old name, child
    /// name and parent GUID text. new string(sbyte*) decodes with the system's default code page
    /// and returns an empty string for a null pointer.
    /// </summary>
    internal static unsafe void RenameChildAnalysisFromTree(sbyte* strOldName, sbyte* strChildName, sbyte* parentStringGuid) {
        string oldName = new string(strOldName);
        string parentGuid;
        string childName = new string(strChildName);
        parentGuid = new string(parentStringGuid);
        Velroren.Production.Ofm.Common.OfmServices.RenameChildAnalysisFromTree(oldName, childName, parentGuid);
    }

    /// <summary>
    /// Converts the child name and parent GUID text the same way and forwards them as a delete
    /// request.
    /// </summary>
    internal static unsafe void DeleteChildAnalysisFromTree(sbyte* strChildName, sbyte* parentStringGuid) {
        string childName = new string(strChildName);
        string parentGuid = new string(parentStringGuid);
        Velroren.Production.Ofm.Common.OfmServices.DeleteChildAnalysisFromTree(childName, parentGuid);
    }

    /// <summary>
    /// Uses the same conversion and forwards the result as a copy request.
    /// </summary>
    internal static unsafe void CopyChildAnalysisFromTree(sbyte* strChildName, sbyte* parentStringGuid) {
        string childName = new string(strChildName);
        string parentGuid = new string(parentStringGuid);
        Velroren.Production.Ofm.Common.OfmServices.CopyChildAnalysisFromTree(childName, parentGuid);
    }

    /// <summary>
    /// Uses the same conversion and forwards the result as a maximize request.
    /// </summary>
    internal static unsafe void MaximizeChildAnalysisFromTree(sbyte* strChildName, sbyte* parentStringGuid) {
        string childName = new string(strChildName);
        string parentGuid = new string(parentStringGuid);
        Velroren.Production.Ofm.Common.OfmServices.MaximizeChildAnalysisFromTree(childName, parentGuid);
    }

    /// <summary>
    /// The parent GUID text comes first and the file name second, matching the order of the service
    /// call.
    /// </summary>
    internal static unsafe void CopyAnalysisImage(sbyte* parentStringGuid, sbyte* strFileName) {
        string parentGuid = new string(parentStringGuid);
        string fileName = new string(strFileName);
        Velroren.Production.Ofm.Common.OfmServices.CopyAnalysisImage(parentGuid, fileName);
    }

    /// <summary>
    /// Converts the parent GUID text and forwards it as a print request.
    /// </summary>
    internal static unsafe void PrintAnalysis(sbyte* parentStringGuid) {
        Velroren.Production.Ofm.Common.OfmServices.PrintAnalysis(new string(parentStringGuid));
    }

    /// <summary>
    /// Forwards XML text and a file name to the upgrade service. A new XmlFileService is
    /// constructed and discarded first, and only afterwards is the static Instance read. The call
    /// therefore relies on Instance being set by that point.
    /// </summary>
    internal static unsafe void ConvertNode(sbyte* strXmlNode, sbyte* filename) {
        new Velroren.Production.Ofm.UpgradeTo2017.XmlFileService();
        string fileName;
        string xmlNode = new string(strXmlNode);
        fileName = new string(filename);
        Velroren.Production.Ofm.UpgradeTo2017.XmlFileService.Instance.UpdateGradeOfmXml(xmlNode, fileName);
    }

    /// <summary>
    /// These three methods each forward to one cache-clearing service call, for data, pattern and
    /// forecast caches respectively.
    /// </summary>
    internal static void AnalysisDataCacheClear() {
        Velroren.Production.Ofm.Common.OfmServices.AnalysisDataCacheClear();
    }

    internal static void AnalysisPatternCacheClear() {
        Velroren.Production.Ofm.Common.OfmServices.AnalysisPatternCacheClear();
    }

    internal static void AnalysisForecastCacheClear() {
        Velroren.Production.Ofm.Common.OfmServices.AnalysisForecastCacheClear();
    }

    /// <summary>
    /// Returns the CWinApp pointer stored at offset 4 of the state from AfxGetModuleState. The
    /// result therefore depends on which module state is current at the time of the call.
    /// </summary>
    internal static unsafe CWinApp* AfxGetApp() {
        return *(CWinApp**)((nint)AfxGetModuleState() + 4);
    }

    /// <summary>
    /// Throws a module-load handler exception that carries both the exception that first stopped
    /// the module from loading and the one raised afterwards while handling it.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException) {
        throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// This overload and the next throw b.ModuleLoadException, with or without an inner exception;
    /// neither returns.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage) {
        throw new b.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException) {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Passes handler to AddHandler on b.ModuleUninitializer._ModuleUninitializer.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler) {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Builds a System.Guid from a native _GUID by reading its fields in struct order: a 4-byte
    /// value at 0, 2-byte values at 4 and 6, then single bytes at 8 through 15. The int is
    /// reinterpreted as uint, so its bit pattern is kept. For example, fields 00112233, 4455, 6677
    /// and bytes 88 99 AA BB CC DD EE FF print as 00112233-4455-6677-8899-aabbccddeeff.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Guid ToSystemGuid(_GUID* guid) {
        System.Guid result = new System.Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
        return result;
    }
}
