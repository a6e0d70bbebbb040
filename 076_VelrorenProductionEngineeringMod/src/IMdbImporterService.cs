using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ServiceModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(Namespace="https://Velroren.Production.Simulation", ConfigurationName="Velroren.Production.Engineering.Model.StandardDomain.IMdbImporterService")]
	public interface IMdbImporterService
	{
		[System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IMdbImporterService/GetData", ReplyAction="https://Velroren.Production.Simulation/IMdbImporterService/GetDataResponse")]
		string GetData(string value);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IMdbImporterService/GetDataSet", ReplyAction="https://Velroren.Production.Simulation/IMdbImporterService/GetDataSetResponse")]
		System.Data.DataSet GetDataSet(string dbFilePathProperty, string selectQuery);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://Velroren.Production.Simulation/IMdbImporterService/GetDbfDataSet", ReplyAction="https://Velroren.Production.Simulation/IMdbImporterService/GetDbfDataSetResponse")]
		System.Data.DataSet GetDbfDataSet(string dbFilePathProperty);
	}
}
