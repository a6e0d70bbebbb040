using System.ServiceModel;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "https://Velroren.Production.Simulation", ConfigurationName = "Velroren.Production.Simulation.ClassicReaderHost.IReaderService", CallbackContract = typeof(IReaderServiceCallback))]
    public interface IReaderService
    {
        [OperationContract(Action = "https://Velroren.Production.Simulation/IReaderService/LoadModel", ReplyAction = "https://Velroren.Production.Simulation/IReaderService/LoadModelResponse")]
        [FaultContract(typeof(InputFileFault), Action = "https://Velroren.Production.Simulation/IReaderService/LoadModelInputFileFaultFault", Name = "InputFileFault", Namespace = "https://Velroren.Production.Simulation.ReaderHost")]
        [FaultContract(typeof(OpenLinkFault), Action = "https://Velroren.Production.Simulation/IReaderService/LoadModelOpenLinkFaultFault", Name = "OpenLinkFault", Namespace = "https://Velroren.Production.Simulation.ReaderHost")]
        string LoadModel(string filename, string CEConnectionString, string MdbFilePath);

        [OperationContract(Action = "https://Velroren.Production.Simulation/IReaderService/LoadModelToDB", ReplyAction = "https://Velroren.Production.Simulation/IReaderService/LoadModelToDBResponse")]
        [FaultContract(typeof(InputFileFault), Action = "https://Velroren.Production.Simulation/IReaderService/LoadModelToDBInputFileFaultFault", Name = "InputFileFault", Namespace = "https://Velroren.Production.Simulation.ReaderHost")]
        [FaultContract(typeof(OpenLinkFault), Action = "https://Velroren.Production.Simulation/IReaderService/LoadModelToDBOpenLinkFaultFault", Name = "OpenLinkFault", Namespace = "https://Velroren.Production.Simulation.ReaderHost")]
        bool LoadModelToDB(string filename, string dbname, string CEConnectionString, string MdbFilePath);

        [OperationContract(IsOneWay = true, Action = "https://Velroren.Production.Simulation/IReaderService/Shutdown")]
        void Shutdown();
    }

    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface IReaderServiceCallback
    {
        [OperationContract(IsOneWay = true, Action = "https://Velroren.Production.Simulation/IReaderService/OnReadingProgress")]
        void OnReadingProgress(int currentProgress, string message);

        [OperationContract(IsOneWay = true, Action = "https://Velroren.Production.Simulation/IReaderService/OnReadingWarning")]
        void OnReadingWarning(string message);

        [OperationContract(IsOneWay = true, Action = "https://Velroren.Production.Simulation/IReaderService/OnReadingMessage")]
        void OnReadingMessage(LogEntryItem logEntryItem);
    }
}
