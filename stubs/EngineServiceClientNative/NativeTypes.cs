// Stand-in for the native engine-service client behind 064 (the C++ client library over std, boost,
// msclr and Avro-C++, and the C++/CLI start-up runtime), which can't be had: compiled into 064's
// assembly. This file: the native types that 064's Module1 and its classes hold pointers to. They
// are opaque here: Module1 reads and writes them only through casts to machine words, so none
// declares a layout. Only the types named.
#pragma warning disable 0169, 0649

namespace std
{
    public struct _Container_base0 { }
    public struct _Equal_allocators { }
    public struct _Fake_allocator { }
    public struct _Fake_proxy_ptr_impl { }
    public struct _Iterator_base0 { }
    public struct _Iterator_base12 { }
    public struct _One_then_variadic_args_t { }
    public struct _Value_init_tag { }
    public struct _Zero_then_variadic_args_t { }
    public struct any { }
    public struct bo { }
    /// <summary>std::string: a 16-byte buffer (or the pointer to a longer text), its size and its capacity.</summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
    public struct dx { }
    public struct dz { }
    public struct ee { }
    /// <summary>std::vector of attachment files: its first, last and end pointers.</summary>
    public unsafe struct eq { public AVRO_NS.AttachmentFile* first, last, end; }
    public struct es { }
    public struct eu { }
    public struct ev { }
    public struct exception_ptr { }
    public struct fa { }
    public struct fb { }
    public struct fc { }
    public struct fd { }
    public struct fe { }
    public struct ff { }
    public struct ft { }
    public struct fv { }
    public struct fy { }
    public struct gn { }
    public struct gp { }
    public struct gr { }
    public struct hr { public struct _Bxty { } }
    public struct ip { }
    public struct iq { }
    public struct ir { }
    public struct it { }
    public struct jd { }
    public struct je { }
    public struct jf { }
    public struct jg { }
    public struct jh { }
    public struct ji { }
    public struct jj { }
    public struct jk { }
    public struct js { }
    public struct jt { }
    public struct jv { }
    public struct locale { }
    public struct lq { }
    public struct lr { }
    public struct oa { }
    public struct od { public struct _Bxty { } }
    public struct oi { }
}

namespace std.chrono
{
    public struct dr { }
}

namespace boost
{
    public struct mb { }
}

namespace boost.exception_detail
{
    public struct error_info_container { }
    public struct ly { }
}

namespace boost.numeric
{
    public enum range_check_result { cInRange, cNegOverflow, cPosOverflow }
}

namespace boost.optional_detail
{
    public struct mn { }
    public struct oz { }
}

namespace boost.optional_ns
{
    public struct in_place_init_t { public enum init_tag { } }
    public struct in_place_init_if_t { public enum init_tag { } }
}

namespace msclr.interop.details
{
    public struct jy { }
    public struct me { }
}

namespace avro
{
    public struct Exception { }
}

namespace AVRO_NS
{
    // The Avro-C++ message records: Module1 steps through arrays of them by these sizes.
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
    public struct AttachmentFile { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
    public struct MessageItem { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 264)]
    public struct InitializationMessage { }
}

// The placement-new tags of the C++/CLI runtime, one per translation unit.
namespace f { public struct __clr_placement_new_t { } }
namespace h { public struct __clr_placement_new_t { } }
namespace i { public struct __clr_placement_new_t { } }
namespace k { public struct __clr_placement_new_t { } }
namespace l { public struct __clr_placement_new_t { } }
namespace n { public struct __clr_placement_new_t { } }
namespace p { public struct __clr_placement_new_t { } }
namespace q { public struct __clr_placement_new_t { } }
namespace w { public struct __clr_placement_new_t { } }

/// <summary>The start-up runtime's holder of the current load-failure message (a GC handle).</summary>
public struct sw
{
    private long handle;
}

namespace Velroren_NS.EngineService_NS.Client_NS
{
    // The native client's objects (see Client.cs); the first field of those Client.cs makes is
    // the handle of their data.
    public struct WellOptimizerService { }
    public struct NetworkSimulationService { }
    public struct SingleBranchSimulationService { }
    public struct FieldPlannerService { }
    public struct MessageReceiver { }
    public struct ProcessManagerLauncher { internal System.IntPtr data; }
    public struct EngineServiceFactory { internal System.IntPtr data; }

    public static class Constants
    {
        /// <summary>
        /// How long, in seconds, a client waits for a well optimizer run (assumed: the native
        /// client's value is not in the repository).
        /// </summary>
        public const double default_client_max_search_optimization_time_s = 3600;
    }
}

namespace Velroren.Production.Engineering.EngineService.Client_CLR
{
    // The native halves of 064's services: each owns its native client service.
    public struct WellOptimizerServiceNativeImpl { internal System.IntPtr data; }
    public struct NetworkSimulationServiceNativeImpl { internal System.IntPtr data; }
    public struct SingleBranchSimulationServiceNativeImpl { internal System.IntPtr data; }
    public struct FieldPlannerServiceNativeImpl { internal System.IntPtr data; }

    /// <summary>The native receiver that hands the messages of a service on to its managed handler.</summary>
    public struct NativeMessageReceiver { }
}
