/*
 * Declares shared delegates, enums and interfaces for status, diagnostics, retries and weak event
 * handlers, plus COM and interop declarations. The status and diagnostic enums carry Display names
 * for showing in a UI.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace NORVOTOR.Utilities
{
    #region Delegates and Events
    public delegate void DiagnosticsEventHandler(object sender, DiagnosticsEventArgs e);     
    #endregion

    


    public delegate void HandlingExceptionEventHandler(object sender, HandlingExceptionEventArgs eventArgs);

    /// <summary>
    /// None and NoErrors are aliases with the same values as Unknown and OK. The members after OK
    /// take the values 1 to 6 in declaration order, running from MissingOptional up to SevereError.
    /// </summary>
    public enum StatusCondition
    {
        [Display(Name = "Unknown")]
        Unknown = -1,
        None = Unknown,
        [Display(Name="OK")]
        OK = 0, 
        NoErrors = OK,
        
        [Display(Name="Missing Optional Information")]
        MissingOptional, 
        
        [Display(Name="Warning")]
        Warning, 
        
        [Display(Name="Missing Required Information")]
        MissingRequired, 
        
        [Display(Name="Error")]
        Error,

        [Display(Name="Last Status")]
        LastStatus,

        [Display(Name="Severe Error")]
        SevereError,
    }

    public interface IBusySignal
    {
        void SignalBusy(bool isBusy);
    }

    /// <summary>
    /// The values are the fixed constants named in the trailing comment, so they must not be
    /// renumbered.
    /// </summary>
    public enum ShowWindow : int //taken from winuser.h as SW_xxx 
    {
        Maximize = 3,
        Minimize = 6,
        Restore = 9,
        Show = 5,
        ShowDefault = 10
    }

    public enum MsgBoxResult
    {
        Yes = 0,
        No = 1,
        Cancel = 2
    }
    public enum MsgBoxIcon
    {
        Info = 0,
        Warning = 1,
        Error = 2,
        Question = 3
    }
    public interface IRetryPolicy
    {
        /// <summary>
        /// Because retryInterval is an out parameter, implementations must assign it even when they
        /// return false.
        /// </summary>
        bool ShouldRetry(int currentRetryCount, Exception ex, out TimeSpan retryInterval);
    }



    public delegate void UnregisterCallback<E>(EventHandler<E> eventHandler) where E : EventArgs;

    /// <summary>
    /// Register takes a callback that receives an EventHandler, which gives an implementation a way
    /// to detach its Handler.
    /// </summary>
    public interface IWeakEventHandler<E> where E : EventArgs
    {
        EventHandler<E> Handler { get; }

        EventHandler<E> Register(UnregisterCallback<E> unregister);

        void Unregister();
    }

    public interface IDiagnosticsLogger
    {
        NORVOTOR.Utilities.DiagnosticLevel Level { get; set; }


        void Flush();
    }

    /// <summary>
    /// Browsable(false) hides None from property grids. The other members take the values 1 to 6 in
    /// declaration order.
    /// </summary>
    public enum DiagnosticLevel
    {
        [Display(Name = "None")]
        [Browsable(false)]
        None = 0,
        [Display(Name = "Errors")]
        Error,
        [Display(Name="Warnings")]
        Warning,
        [Display(Name="Info")]
        Info,
        [Display(Name="Verbose")]
        Verbose,
        [Display(Name="Debug")]
        Debug,
        [Display(Name="Queries")]
        Query
    }

    internal struct ASSEMBLY_INFO
    {
        public int cbAssemblyInfo;
        public int assemblyFlags;
        public long assemblySizeInKB;
        /// <summary>
        /// Marshals the path as a pointer to a wide-character string.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string currentAssemblyPath;
        public int cchBuf;
    }

    public enum GeoClass : int
    {
        Nation = 16,
        Region = 14,
    }

    public enum GeoType : int
    {
        Nation = 1,
        Latitude = 2,
        Longitude = 3,
        Iso2 = 4,
        Iso3 = 5,
        RFC176 = 6,
        Lcid = 7,
        FriendlyName = 8,
        OfficialName = 9,
        TimeZones = 10,
        OfficialLanguages = 11,
        UNNumber = 12,
        ParentRegion = 13,
    }

    /// <summary>
    /// InterfaceIsIUnknown means the methods map to vtable slots in declaration order, so
    /// reordering them breaks calls across the COM boundary.
    /// </summary>
    [ComImport, CLSCompliant(false), ComConversionLoss, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00000016-0000-0000-C000-000000000046")]
    public interface IMessageFilter
    {
        /// <summary>
        /// PreserveSig returns the native int result directly instead of turning failure codes into
        /// exceptions.
        /// </summary>
        [PreserveSig]
        int HandleInComingCall([In] uint dwCallType, [In] IntPtr htaskCaller, [In] uint dwTickCount, [In, MarshalAs(UnmanagedType.LPArray)] INTERFACEINFO[] lpInterfaceInfo);

        [PreserveSig]
        int RetryRejectedCall([In] IntPtr htaskCallee, [In] uint dwTickCount, [In] uint dwRejectType);

        [PreserveSig]
        int MessagePending([In] IntPtr htaskCallee, [In] uint dwTickCount, [In] uint dwPendingType);
    }

    /// <summary>
    /// Pack = 4 fixes the field alignment that the native side expects for this array element.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4), CLSCompliant(false)]
    public struct INTERFACEINFO
    {
        [MarshalAs(UnmanagedType.IUnknown)]
        public object punk;
        public Guid iid;
        public ushort wMethod;
    }
}
