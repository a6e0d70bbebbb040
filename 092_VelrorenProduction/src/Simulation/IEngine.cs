/*
 * Declares the duplex service contract through which a client drives a simulation engine in
 * another process. The client picks an engine type, loads a model and runs it. It then reads
 * results in one of two ways: typed queries for branches, nodes, cases and pieces of equipment, or
 * generic getters and setters that address a value by a string name plus integer indices. Because
 * a session is required and a callback interface is named, each client works over one session
 * channel, and the service can call the client back on that same channel to announce finished
 * cases and report errors. Two-way calls may fail with a typed EngineFault.
 */
namespace Velroren.Production.Simulation {
    using System.ServiceModel;
    using PipesimCSLink;

    /// <summary>
    /// SessionMode.Required means the host refuses to open on a binding without sessions.
    /// CallbackContract also needs a binding that supports duplex traffic, such as NetTcpBinding or
    /// WSDualHttpBinding.
    /// </summary>
    [ServiceContract(Namespace = "https://Velroren.Production.Simulation", CallbackContract = typeof(IEngineCallBack), SessionMode = SessionMode.Required)]

    public interface IEngine {
        /****** ENGINE SERVICES *******/

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void Initialize(int engineType);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void LoadModel(string model);

        /// <summary>
        /// The client waits for Run's integer reply. An EngineFault raised by the service reaches
        /// the caller as a FaultException&lt;EngineFault&gt;, not as a general communication error.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        int Run();

        /// <summary>
        /// IsOneWay hands control back to the caller as soon as the message is sent. The call has
        /// no return value and no way to report a service-side failure, which is why WCF allows no
        /// FaultContract on it.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Cleanup();

        /// <summary>
        /// As with Cleanup, nothing in the call tells the client whether or when the shutdown
        /// finished.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Shutdown();

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        string[] GetBranchNames();

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        string[] GetNodeNames();

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        string[] GetBranchProfileNames(string branchName);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        BranchData[] GetBranchProfileData(string[] branchNames, string[] profileNames, string[] systemNames);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        NodeData[] GetNodeData(string[] nodeNames);

        /// <summary>
        /// Case profile data comes back in the same BranchData shape as branch profile data. Here
        /// it is selected by variable names and case ids instead of branch, profile and system
        /// names.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        BranchData[] GetCaseProfileData(string[] variableNames, int[] caseIds);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        FCMatchingDataRow[] GetFCMatchingResultsData(int[] caseIds);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        CaseInfo GetCaseInfo(string[] systemVariableNames, int[] caseIds);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        GroupInfo GetGroupInfo(string[] systemVariableNames);

        /***** ENGINE EQUIPMENT SERVICES *******/

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        int GetEngineEquipmentIndex(string name, int type);

        /// <summary>
        /// Each equipment getter from here on takes the same pair of integer ids and returns one
        /// typed result record. GetNetworkGfaForSpotReport takes a name and a branch index instead,
        /// and GetMelteToType returns a string rather than a record.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        ChokeResult GetChokeResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        FlowControlValveResult GetFlowControlValveResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        CompletionResult GetCompletionResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        AdderMultiplierResult GetAdderMultiplierResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        MultiPhaseBoosterResult GetBoosterResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        MelteToMultiPhaseBoosterResult GetMelteToBoosterResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        MelteToWetGasCompressorResult GetMelteToWetGasCompressorResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        SpotReportResult GetSpotReportResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        string GetNetworkGfaForSpotReport(string spotReportName, int branchIndex);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        string GetMelteToType(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        FMDResult GetFMDResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        RecipResult GetRecipResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        HorizontalCompletionResult GetHorizontalCompletionResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        GenericEquipmentResult GetGenericEquipmentResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        InjectorResult GetInjectorResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        PCPResult GetPCPResult(int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        SeparatorResult GetSeparatorResult(int id1, int id2);

        /***** ENGINE GENERIC SERVICES *******/

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void DoAction(string name);

        /// <summary>
        /// In the generic calls, the digit at the end of a name counts the integer index arguments
        /// after name. DoAction1 and GetReal1 take id1, the 2 forms add id2, and GetRealVector3
        /// takes three. GetInt, SetString and GetRealVector0 take none. The string name selects
        /// which quantity is read or written.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void DoAction1(string name, int id1);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        double GetReal1(string name, int id1);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        double GetReal2(string name, int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void SetReal1(string name, int id1, double value);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void SetReal2(string name, int id1, int id2, double value);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        int GetInt(string name);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        int GetInt1(string name, int id1);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        int GetInt2(string name, int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void SetInt(string name, int value);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void SetInt1(string name, int id1, int value);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void SetInt2(string name, int id1, int id2, int value);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        string GetString1(string name, int id1);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        string GetString2(string name, int id1, int id2);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void SetString(string name, string value);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void SetString1(string name, int id1, string value);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void SetString2(string name, int id1, int id2, string value);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void GetRealVector0(string name, double[] values);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void GetRealVector1(string name, int id1, double[] values);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void GetRealVector2(string name, int id1, int id2, double[] values);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void GetRealVector3(string name, int id1, int id2, int id3, double[] values);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void SetRealVector1(string name, int id1, double[] values);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void SetRealVector2(string name, int id1, int id2, double[] values);

        /// <summary>
        /// GetIntVector is the only vector getter that returns its array as the reply. It takes an
        /// integer count instead of an array argument.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        int[] GetIntVector(string name, int valuesLength);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void GetIntVector1(string name, int id1, int[] values);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void SetIntVector1(string name, int id1, int[] values);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        void SetIntVector2(string name, int id1, int id2, int[] values);

        /// <summary>
        /// A whole fman_stream_type record comes back in one call. It is addressed like the other
        /// generic getters, by name plus one index (GetStream1) or two (GetStream2).
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        fman_stream_type GetStream1(string name, int id1);

        [OperationContract]
        [FaultContract(typeof(EngineFault))]
        fman_stream_type GetStream2(string name, int id1, int id2);
    }

    /// <summary>
    /// This interface has no ServiceContract of its own. It becomes the callback side because
    /// IEngine names it in CallbackContract. The client implements it and passes an instance,
    /// wrapped in an InstanceContext, when it creates the duplex channel.
    /// </summary>
    public interface IEngineCallBack {
        /// <summary>
        /// The callback operations are two-way. A service that calls one waits until the client's
        /// handler returns before it carries on.
        /// </summary>
        [OperationContract]
        void OnCaseFinished(int caseId);

        [OperationContract]
        void OnCaseGroupFinished(int caseGroupId);

        /// <summary>
        /// Errors sent here arrive as plain values over the callback channel. They are apart from
        /// any EngineFault that the call in progress may return.
        /// </summary>
        [OperationContract]
        void OnErrorMessage(string location, int errnum, int severity, string message);
    }
}
