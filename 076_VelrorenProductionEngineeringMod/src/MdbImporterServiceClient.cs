namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.StandardDomain;
    using System.ServiceModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.Data;
    
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MdbImporterServiceClient : ClientBase<IMdbImporterService>, IMdbImporterService
    {
        public MdbImporterServiceClient()
        {
        }
        
        public MdbImporterServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public MdbImporterServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public MdbImporterServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public MdbImporterServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public string GetData(string value)
        {
            return base.Channel.GetData(value);
        }
        
        public System.Data.DataSet GetDataSet(string dbFilePathProperty, string selectQuery)
        {
            return base.Channel.GetDataSet(dbFilePathProperty, selectQuery);
        }
        
        public System.Data.DataSet GetDbfDataSet(string dbFilePathProperty)
        {
            return base.Channel.GetDbfDataSet(dbFilePathProperty);
        }
    }
}
