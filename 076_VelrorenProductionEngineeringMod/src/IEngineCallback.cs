#pragma warning disable 1591

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface IEngineCallback
{
    /// <summary>
    /// Without IsOneWay, each callback is request-reply, so the sender waits for the client's
    /// message named by ReplyAction.
    /// </summary>
    [System.ServiceModel.OperationContractAttribute(Action = "https://Velroren.Production.Simulation/IEngine/OnCaseFinished", ReplyAction = "https://Velroren.Production.Simulation/IEngine/OnCaseFinishedResponse")]
    void OnCaseFinished(int caseId);

    [System.ServiceModel.OperationContractAttribute(Action = "https://Velroren.Production.Simulation/IEngine/OnCaseGroupFinished", ReplyAction = "https://Velroren.Production.Simulation/IEngine/OnCaseGroupFinishedResponse")]
    void OnCaseGroupFinished(int caseGroupId);

    [System.ServiceModel.OperationContractAttribute(Action = "https://Velroren.Production.Simulation/IEngine/OnErrorMessage", ReplyAction = "https://Velroren.Production.Simulation/IEngine/OnErrorMessageResponse")]
    void OnErrorMessage(string location, int errnum, int severity, string message);
}

#pragma warning restore 1591
