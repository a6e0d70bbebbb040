/*
 * Declares the contract served over the named pipe: an echo call, a query against a Jet database
 * file, and a read of a whole dBASE table.
 */
using System.Data;
using System.ServiceModel;

namespace Velroren.Production.Engineering.MdbImporter
{
	[ServiceContract(Namespace = "https://Velroren.Production.Simulation")]
	public interface IMdbImporterService
    {
		#region Service methods
		[OperationContract]
        string GetData(string value);

		[OperationContract]
		DataSet GetDataSet(string dbFilePathProperty, string selectQuery);

		[OperationContract]
		DataSet GetDbfDataSet(string dbFilePathProperty);
		#endregion
	}
}
