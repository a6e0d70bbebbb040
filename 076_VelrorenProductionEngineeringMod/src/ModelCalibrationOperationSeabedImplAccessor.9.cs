using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.PetroleumResources;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.WellConstruction;
using Velroren.Production.Engineering.Model.Infrastructure.WellModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Agent;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Constraint;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.OmsInterop;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.Logging;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Common.ActiveServices.OpDesc;
using Velroren.Production.Engineering.Model.Infrastructure.SimulationCore.JobService;
using Velroren.Production.Engineering.Model.Infrastructure.SimulationCore.SimulationProject;
using Velroren.Production.Engineering.Model.Infrastructure.SimulationCore.SimulationModels;
using Velroren.Production.Engineering.Model.Infrastructure.SimulationCore.SimulationConstraints;
using Velroren.Production.Engineering.Model.Infrastructure.SimulationCore.SimulationSpecification;
using Velroren.Production.Engineering.Model.Infrastructure.SimulationCore.SimulationServices;
using Velroren.Production.Engineering.Model.Infrastructure.SimulationCore.SimulationQueries;
using Velroren.Production.Engineering.Model.Infrastructure.SimulationCore.PointSelector;
using Velroren.Production.Engineering.Model.Infrastructure.SimulationCore.SimulationSelection;
using Velroren.Production.Engineering.Model.Infrastructure.SimulationCore.SimulationSetting;
using Velroren.Production.Engineering.Model.Infrastructure.SimulationCore.SimulationDefinition;
using Velroren.Production.Engineering.Model.Infrastructure.SimulationCore.SimulationResult;
using Velroren.Production.Engineering.Model.Infrastructure.Variables;
using Velroren.Production.Engineering.Model.Infrastructure.DataExport;
using Velroren.Production.Engineering.Model.Infrastructure.WellPerformance;
using Velroren.Production.Engineering.Model.Infrastructure.AgentIntegration;
using Velroren.Production.Engineering.Model.Infrastructure.WorkflowEngine;
using Velroren.Production.Engineering.Model.Infrastructure.EconomicModel;
using Velroren.Production.Engineering.Model.Infrastructure.SimulationCore.Network;
using Velroren.Production.Engineering.Model.Infrastructure.Application;
using Velroren.Production.Engineering.Model.Infrastructure.WELLPLOTIntegration;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.PIPESIMIntegration;
using Velroren.Production.Engineering.Model.StandardDomain.SimEntry;
using Velroren.Production.Engineering.Core;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    [Description("<b>ModelCalibrationOperationSeabedImplAccessor</b> is the implementation accessor for IImplModelCalibrationOperation mapped to the Seabed data store.")]
    public partial class ModelCalibrationOperationSeabedImplAccessor : ImplAccessor<IImplModelCalibrationOperation>, IAbstractEntityImplAccessor<IImplModelCalibrationOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Class QueryProcessor
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            private static String[] ms_ConcreteSubtypeNames = new String[] {"Velroren.Production.Engineering.Model.Infrastructure.PIPESIMIntegration.IImplPIPESIMModelCalibrationOperation", "Velroren.Production.Engineering.Model.Infrastructure.PROSPERIntegration.IImplPROSPERModelCalibrationOperation"};
        }
        #endregion
    } // class ModelCalibrationOperationSeabedImplAccessor
} // namespace Velroren.Production.Engineering.Model.StandardDomain
