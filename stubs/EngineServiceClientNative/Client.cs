// Stand-in for the native engine-service client behind 064 (see NativeTypes.cs): the native
// functions its classes call. The engine services, their process manager and the message broker are
// native Windows programs that are not rebuilt: the launcher starts nothing, and every request that
// needs an engine fails with an error that says so, which the classes hand on through their own
// error paths. What the callers give (broker address, model, attachments, handlers) is kept.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Velroren.Production.Engineering.EngineService.Client_CLR;
using Client = Velroren_NS.EngineService_NS.Client_NS;

internal unsafe partial class Module1
{
    private sealed class LauncherData
    {
        internal string ServiceDirectory;
        internal string BrokerUrl;
    }

    private sealed class ServiceData
    {
        internal string BrokerUrl;
        internal string Model;
        internal uint NumberOfProcesses;
        internal string DebugNumbers;
        internal Dictionary<string, byte[]> Attachments = new Dictionary<string, byte[]>();
        internal Delegate Handler;
    }

    private static void* Keep(object data)
    {
        IntPtr* native = (IntPtr*)Marshal.AllocHGlobal(sizeof(IntPtr));
        *native = GCHandle.ToIntPtr(GCHandle.Alloc(data));
        return native;
    }

    private static TData Data<TData>(void* native) where TData : class
    {
        return (TData)GCHandle.FromIntPtr(*(IntPtr*)native).Target;
    }

    private static void Drop(void* native)
    {
        GCHandle.FromIntPtr(*(IntPtr*)native).Free();
        Marshal.FreeHGlobal((IntPtr)native);
    }

    /// <summary>The launcher would start the process manager (and a broker); neither is part of this build.</summary>
    internal static Client.ProcessManagerLauncher* new_process_manager_launcher(string serviceDirectory, string brokerUrl, bool startBroker)
    {
        return (Client.ProcessManagerLauncher*)Keep(new LauncherData { ServiceDirectory = serviceDirectory, BrokerUrl = brokerUrl ?? string.Empty });
    }

    internal static string process_manager_broker_url(Client.ProcessManagerLauncher* launcher)
    {
        return Data<LauncherData>(launcher).BrokerUrl;
    }

    internal static Client.EngineServiceFactory* new_engine_service_factory(string brokerUrl)
    {
        return (Client.EngineServiceFactory*)Keep(brokerUrl ?? string.Empty);
    }

    internal static void delete_engine_service_factory(Client.EngineServiceFactory* factory)
    {
        Drop(factory);
    }

    internal static WellOptimizerServiceNativeImpl* new_well_optimizer_service(Client.EngineServiceFactory* factory, string model, uint numberOfProcesses, string debugNumbers, string[] attachmentNames, byte[][] attachmentContents)
    {
        var data = new ServiceData { BrokerUrl = Data<string>(factory), Model = model, NumberOfProcesses = numberOfProcesses, DebugNumbers = debugNumbers };
        for (int index = 0; index < attachmentNames.Length; index++)
        {
            data.Attachments[attachmentNames[index]] = attachmentContents[index];
        }
        return (WellOptimizerServiceNativeImpl*)Keep(data);
    }

    /// <summary>The handler the service's native receiver hands each message to; no engine sends any here.</summary>
    internal static void set_event_handler(WellOptimizerServiceNativeImpl* service, NativeEventHandler handler)
    {
        Data<ServiceData>(service).Handler = handler;
    }

    internal static string initialize_service(WellOptimizerServiceNativeImpl* service)
    {
        return NoEngineService(Data<ServiceData>(service));
    }

    internal static string submit_request(WellOptimizerServiceNativeImpl* service, byte[] request, System.ValueType timeout, out byte[] response)
    {
        response = null;
        return NoEngineService(Data<ServiceData>(service));
    }

    internal static string submit_request(NetworkSimulationServiceNativeImpl* service, byte[] request, System.ValueType timeout, out byte[] response)
    {
        response = null;
        return NoEngineService(Data<ServiceData>(service));
    }

    internal static string submit_request(SingleBranchSimulationServiceNativeImpl* service, byte[] request, System.ValueType timeout, out byte[] response)
    {
        response = null;
        return NoEngineService(Data<ServiceData>(service));
    }

    internal static void delete_service(WellOptimizerServiceNativeImpl* service) { Drop(service); }
    internal static void delete_service(NetworkSimulationServiceNativeImpl* service) { Drop(service); }
    internal static void delete_service(SingleBranchSimulationServiceNativeImpl* service) { Drop(service); }
    internal static void delete_service(FieldPlannerServiceNativeImpl* service) { Drop(service); }

    private static string NoEngineService(ServiceData service)
    {
        return "The engine services are not part of this build (stand-in): no process manager or message broker runs at '"
            + service.BrokerUrl + "', so the request was not sent.";
    }
}

/// <summary>The C++/CLI helpers that destroy and free a native object.</summary>
internal static unsafe class unmanaged
{
    internal static void deref(Velroren_NS.EngineService_NS.Client_NS.ProcessManagerLauncher* launcher)
    {
        GCHandle.FromIntPtr(launcher->data).Free();
        launcher->data = IntPtr.Zero;
    }

    internal static void free(void* memory, ulong size)
    {
        Marshal.FreeHGlobal((IntPtr)memory);
    }
}
