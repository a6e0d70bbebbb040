using System;
using System.ServiceModel;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="https://Velroren.Production.Simulation", ConfigurationName="IEngine", CallbackContract=typeof(IEngineCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
public interface IEngine
{
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetInt", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetIntResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetIntEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    int GetInt(string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetInt1", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetInt1Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetInt1EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    int GetInt1(string name, int id1);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetInt2", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetInt2Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetInt2EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    int GetInt2(string name, int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/SetInt", ReplyAction="https://Velroren.Production.Simulation/IEngine/SetIntResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/SetIntEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void SetInt(string name, int value);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/SetInt1", ReplyAction="https://Velroren.Production.Simulation/IEngine/SetInt1Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/SetInt1EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void SetInt1(string name, int id1, int value);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/SetInt2", ReplyAction="https://Velroren.Production.Simulation/IEngine/SetInt2Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/SetInt2EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void SetInt2(string name, int id1, int id2, int value);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetString1", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetString1Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetString1EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    string GetString1(string name, int id1);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetString2", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetString2Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetString2EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    string GetString2(string name, int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/SetString", ReplyAction="https://Velroren.Production.Simulation/IEngine/SetStringResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/SetStringEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void SetString(string name, string value);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/SetString1", ReplyAction="https://Velroren.Production.Simulation/IEngine/SetString1Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/SetString1EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void SetString1(string name, int id1, string value);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/SetString2", ReplyAction="https://Velroren.Production.Simulation/IEngine/SetString2Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/SetString2EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void SetString2(string name, int id1, int id2, string value);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetRealVector0", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetRealVector0Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetRealVector0EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void GetRealVector0(string name, double[] values);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetRealVector1", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetRealVector1Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetRealVector1EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void GetRealVector1(string name, int id1, double[] values);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetRealVector2", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetRealVector2Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetRealVector2EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void GetRealVector2(string name, int id1, int id2, double[] values);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetRealVector3", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetRealVector3Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetRealVector3EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void GetRealVector3(string name, int id1, int id2, int id3, double[] values);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/SetRealVector1", ReplyAction="https://Velroren.Production.Simulation/IEngine/SetRealVector1Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/SetRealVector1EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void SetRealVector1(string name, int id1, double[] values);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/SetRealVector2", ReplyAction="https://Velroren.Production.Simulation/IEngine/SetRealVector2Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/SetRealVector2EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void SetRealVector2(string name, int id1, int id2, double[] values);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetIntVector", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetIntVectorResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetIntVectorEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    int[] GetIntVector(string name, int valuesLength);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetIntVector1", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetIntVector1Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetIntVector1EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void GetIntVector1(string name, int id1, int[] values);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/SetIntVector1", ReplyAction="https://Velroren.Production.Simulation/IEngine/SetIntVector1Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/SetIntVector1EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void SetIntVector1(string name, int id1, int[] values);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/SetIntVector2", ReplyAction="https://Velroren.Production.Simulation/IEngine/SetIntVector2Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/SetIntVector2EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void SetIntVector2(string name, int id1, int id2, int[] values);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetStream1", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetStream1Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetStream1EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.fman_stream_type GetStream1(string name, int id1);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetStream2", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetStream2Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetStream2EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.fman_stream_type GetStream2(string name, int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/Initialize", ReplyAction="https://Velroren.Production.Simulation/IEngine/InitializeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/InitializeEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void Initialize(int engineType);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/LoadModel", ReplyAction="https://Velroren.Production.Simulation/IEngine/LoadModelResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/LoadModelEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void LoadModel(string model);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/Run", ReplyAction="https://Velroren.Production.Simulation/IEngine/RunResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/RunEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    int Run();
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="https://Velroren.Production.Simulation/IEngine/Cleanup")]
    void Cleanup();
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="https://Velroren.Production.Simulation/IEngine/Shutdown")]
    void Shutdown();
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetBranchNames", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetBranchNamesResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetBranchNamesEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    string[] GetBranchNames();
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetNodeNames", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetNodeNamesResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetNodeNamesEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    string[] GetNodeNames();
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetBranchProfileNames", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetBranchProfileNamesResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetBranchProfileNamesEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    string[] GetBranchProfileNames(string branchName);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetBranchProfileData", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetBranchProfileDataResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetBranchProfileDataEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.BranchData[] GetBranchProfileData(string[] branchNames, string[] profileNames, string[] systemNames);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetNodeData", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetNodeDataResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetNodeDataEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.NodeData[] GetNodeData(string[] nodeNames);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetCaseProfileData", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetCaseProfileDataResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetCaseProfileDataEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.BranchData[] GetCaseProfileData(string[] variableNames, int[] caseIds);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetFCMatchingResultsData", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetFCMatchingResultsDataResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetFCMatchingResultsDataEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.FCMatchingDataRow[] GetFCMatchingResultsData(int[] caseIds);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetCaseInfo", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetCaseInfoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetCaseInfoEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.CaseInfo GetCaseInfo(string[] systemVariableNames, int[] caseIds);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetGroupInfo", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetGroupInfoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetGroupInfoEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.GroupInfo GetGroupInfo(string[] systemVariableNames);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetEngineEquipmentIndex", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetEngineEquipmentIndexResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetEngineEquipmentIndexEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    int GetEngineEquipmentIndex(string name, int type);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetChokeResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetChokeResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetChokeResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.ChokeResult GetChokeResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetCompletionResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetCompletionResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetCompletionResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.CompletionResult GetCompletionResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetAdderMultiplierResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetAdderMultiplierResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetAdderMultiplierResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.AdderMultiplierResult GetAdderMultiplierResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetBoosterResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetBoosterResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetBoosterResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.MultiPhaseBoosterResult GetBoosterResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetMelteToBoosterResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetMelteToBoosterResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetMelteToBoosterResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.MelteToMultiPhaseBoosterResult GetMelteToBoosterResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetMelteToWetGasCompressorResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetMelteToWetGasCompressorResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetMelteToWetGasCompressorResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.MelteToWetGasCompressorResult GetMelteToWetGasCompressorResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetSpotReportResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetSpotReportResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetSpotReportResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.SpotReportResult GetSpotReportResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetNetworkGfaForSpotReport", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetNetworkGfaForSpotReportResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetNetworkGfaForSpotReportEngineFaultFault" +
        "", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    string GetNetworkGfaForSpotReport(string spotReportName, int branchIndex);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetMelteToType", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetMelteToTypeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetMelteToTypeEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    string GetMelteToType(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetFMDResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetFMDResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetFMDResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.FMDResult GetFMDResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetRecipResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetRecipResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetRecipResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.RecipResult GetRecipResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetHorizontalCompletionResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetHorizontalCompletionResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetHorizontalCompletionResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.HorizontalCompletionResult GetHorizontalCompletionResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetGenericEquipmentResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetGenericEquipmentResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetGenericEquipmentResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.GenericEquipmentResult GetGenericEquipmentResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetInjectorResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetInjectorResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetInjectorResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.InjectorResult GetInjectorResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetPCPResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetPCPResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetPCPResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.PCPResult GetPCPResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetSeparatorResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetSeparatorResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetSeparatorResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.SeparatorResult GetSeparatorResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetFlowControlValveResult", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetFlowControlValveResultResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetFlowControlValveResultEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.FlowControlValveResult GetFlowControlValveResult(int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/DoAction", ReplyAction="https://Velroren.Production.Simulation/IEngine/DoActionResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/DoActionEngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void DoAction(string name);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/DoAction1", ReplyAction="https://Velroren.Production.Simulation/IEngine/DoAction1Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/DoAction1EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void DoAction1(string name, int id1);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetReal1", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetReal1Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetReal1EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    double GetReal1(string name, int id1);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/GetReal2", ReplyAction="https://Velroren.Production.Simulation/IEngine/GetReal2Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/GetReal2EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    double GetReal2(string name, int id1, int id2);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/SetReal1", ReplyAction="https://Velroren.Production.Simulation/IEngine/SetReal1Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/SetReal1EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void SetReal1(string name, int id1, double value);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IEngine/SetReal2", ReplyAction="https://Velroren.Production.Simulation/IEngine/SetReal2Response")]
    [System.ServiceModel.FaultContractAttribute(typeof(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineFault), Action="https://Velroren.Production.Simulation/IEngine/SetReal2EngineFaultFault", Name="EngineFault", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    void SetReal2(string name, int id1, int id2, double value);
}
