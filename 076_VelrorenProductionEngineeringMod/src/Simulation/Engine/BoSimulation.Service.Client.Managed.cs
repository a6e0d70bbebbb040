namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class EngineClient : System.ServiceModel.DuplexClientBase<IEngine>, IEngine
    {
        public EngineClient(System.ServiceModel.InstanceContext callbackInstance)
            : base(callbackInstance)
        {
        }
        public EngineClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName)
        {
        }
        public EngineClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }
        public EngineClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }
        public EngineClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress)
        {
        }
        
        public int GetInt(string name)
        {
            return base.Channel.GetInt(name);
        }
        
        public int GetInt1(string name, int id1)
        {
            return base.Channel.GetInt1(name, id1);
        }
        
        public int GetInt2(string name, int id1, int id2)
        {
            return base.Channel.GetInt2(name, id1, id2);
        }
        
        public void SetInt(string name, int value)
        {
            base.Channel.SetInt(name, value);
        }
        
        public void SetInt1(string name, int id1, int value)
        {
            base.Channel.SetInt1(name, id1, value);
        }
        
        public void SetInt2(string name, int id1, int id2, int value)
        {
            base.Channel.SetInt2(name, id1, id2, value);
        }
        
        public string GetString1(string name, int id1)
        {
            return base.Channel.GetString1(name, id1);
        }
        
        public string GetString2(string name, int id1, int id2)
        {
            return base.Channel.GetString2(name, id1, id2);
        }
        
        public void SetString(string name, string value)
        {
            base.Channel.SetString(name, value);
        }
        
        public void SetString1(string name, int id1, string value)
        {
            base.Channel.SetString1(name, id1, value);
        }
        
        public void SetString2(string name, int id1, int id2, string value)
        {
            base.Channel.SetString2(name, id1, id2, value);
        }
        
        public void GetRealVector0(string name, double[] values)
        {
            base.Channel.GetRealVector0(name, values);
        }
        
        public void GetRealVector1(string name, int id1, double[] values)
        {
            base.Channel.GetRealVector1(name, id1, values);
        }
        
        public void GetRealVector2(string name, int id1, int id2, double[] values)
        {
            base.Channel.GetRealVector2(name, id1, id2, values);
        }
        
        public void GetRealVector3(string name, int id1, int id2, int id3, double[] values)
        {
            base.Channel.GetRealVector3(name, id1, id2, id3, values);
        }
        
        public void SetRealVector1(string name, int id1, double[] values)
        {
            base.Channel.SetRealVector1(name, id1, values);
        }
        
        public void SetRealVector2(string name, int id1, int id2, double[] values)
        {
            base.Channel.SetRealVector2(name, id1, id2, values);
        }
        
        public int[] GetIntVector(string name, int valuesLength)
        {
            return base.Channel.GetIntVector(name, valuesLength);
        }
        
        public void GetIntVector1(string name, int id1, int[] values)
        {
            base.Channel.GetIntVector1(name, id1, values);
        }
        
        public void SetIntVector1(string name, int id1, int[] values)
        {
            base.Channel.SetIntVector1(name, id1, values);
        }
        
        public void SetIntVector2(string name, int id1, int id2, int[] values)
        {
            base.Channel.SetIntVector2(name, id1, id2, values);
        }
        
        public fman_stream_type GetStream1(string name, int id1)
        {
            return base.Channel.GetStream1(name, id1);
        }
        
        public fman_stream_type GetStream2(string name, int id1, int id2)
        {
            return base.Channel.GetStream2(name, id1, id2);
        }
        
        public void Initialize(int engineType)
        {
            base.Channel.Initialize(engineType);
        }
        
        public void LoadModel(string model)
        {
            base.Channel.LoadModel(model);
        }
        
        public int Run()
        {
            return base.Channel.Run();
        }
        
        public void Cleanup()
        {
            base.Channel.Cleanup();
        }
        
        public void Shutdown()
        {
            base.Channel.Shutdown();
        }
        
        public string[] GetBranchNames()
        {
            return base.Channel.GetBranchNames();
        }
        
        public string[] GetNodeNames()
        {
            return base.Channel.GetNodeNames();
        }
        
        public string[] GetBranchProfileNames(string branchName)
        {
            return base.Channel.GetBranchProfileNames(branchName);
        }
        
        public BranchData[] GetBranchProfileData(string[] branchNames, string[] profileNames, string[] systemNames)
        {
            return base.Channel.GetBranchProfileData(branchNames, profileNames, systemNames);
        }
        
        public NodeData[] GetNodeData(string[] nodeNames)
        {
            return base.Channel.GetNodeData(nodeNames);
        }
        
        public BranchData[] GetCaseProfileData(string[] variableNames, int[] caseIds)
        {
            return base.Channel.GetCaseProfileData(variableNames, caseIds);
        }
        
        public FCMatchingDataRow[] GetFCMatchingResultsData(int[] caseIds)
        {
            return base.Channel.GetFCMatchingResultsData(caseIds);
        }
        
        public CaseInfo GetCaseInfo(string[] systemVariableNames, int[] caseIds)
        {
            return base.Channel.GetCaseInfo(systemVariableNames, caseIds);
        }
        
        public GroupInfo GetGroupInfo(string[] systemVariableNames)
        {
            return base.Channel.GetGroupInfo(systemVariableNames);
        }
        
        public int GetEngineEquipmentIndex(string name, int type)
        {
            return base.Channel.GetEngineEquipmentIndex(name, type);
        }
        
        public ChokeResult GetChokeResult(int id1, int id2)
        {
            return base.Channel.GetChokeResult(id1, id2);
        }
        
        public CompletionResult GetCompletionResult(int id1, int id2)
        {
            return base.Channel.GetCompletionResult(id1, id2);
        }
        
        public AdderMultiplierResult GetAdderMultiplierResult(int id1, int id2)
        {
            return base.Channel.GetAdderMultiplierResult(id1, id2);
        }
        
        public MultiPhaseBoosterResult GetBoosterResult(int id1, int id2)
        {
            return base.Channel.GetBoosterResult(id1, id2);
        }

        public MelteToMultiPhaseBoosterResult GetMelteToBoosterResult(int id1, int id2)
        {
            return base.Channel.GetMelteToBoosterResult(id1, id2);
        }

        public MelteToWetGasCompressorResult GetMelteToWetGasCompressorResult(int id1, int id2)
        {
            return base.Channel.GetMelteToWetGasCompressorResult(id1, id2);
        }

        public SpotReportResult GetSpotReportResult(int id1, int id2)
        {
            return base.Channel.GetSpotReportResult(id1, id2);
        }

        public string GetNetworkGfaForSpotReport(string spotReportName, int branchIndex)
        {
            return base.Channel.GetNetworkGfaForSpotReport(spotReportName, branchIndex);
        }

        public string GetMelteToType(int id1, int id2)
        {
            return base.Channel.GetMelteToType(id1, id2);
        }

        public FMDResult GetFMDResult(int id1, int id2)
        {
            return base.Channel.GetFMDResult(id1, id2);
        }
        
        public RecipResult GetRecipResult(int id1, int id2)
        {
            return base.Channel.GetRecipResult(id1, id2);
        }
        
        public HorizontalCompletionResult GetHorizontalCompletionResult(int id1, int id2)
        {
            return base.Channel.GetHorizontalCompletionResult(id1, id2);
        }
        
        public GenericEquipmentResult GetGenericEquipmentResult(int id1, int id2)
        {
            return base.Channel.GetGenericEquipmentResult(id1, id2);
        }
        
        public InjectorResult GetInjectorResult(int id1, int id2)
        {
            return base.Channel.GetInjectorResult(id1, id2);
        }
        
        public PCPResult GetPCPResult(int id1, int id2)
        {
            return base.Channel.GetPCPResult(id1, id2);
        }
        
        public SeparatorResult GetSeparatorResult(int id1, int id2)
        {
            return base.Channel.GetSeparatorResult(id1, id2);
        }
        
        public FlowControlValveResult GetFlowControlValveResult(int id1, int id2)
        {
            return base.Channel.GetFlowControlValveResult(id1, id2);
        }
        
        public void DoAction(string name)
        {
            base.Channel.DoAction(name);
        }
        
        public void DoAction1(string name, int id1)
        {
            base.Channel.DoAction1(name, id1);
        }
        
        public double GetReal1(string name, int id1)
        {
            return base.Channel.GetReal1(name, id1);
        }
        
        public double GetReal2(string name, int id1, int id2)
        {
            return base.Channel.GetReal2(name, id1, id2);
        }
        
        public void SetReal1(string name, int id1, double value)
        {
            base.Channel.SetReal1(name, id1, value);
        }

        public void SetReal2(string name, int id1, int id2, double value)
        {
            base.Channel.SetReal2(name, id1, id2, value);
        }
    }
}
