using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// The operations of the model with the service that runs each (the operation service
    /// registered for the operation's class), and the web API's kind of each operation.
    /// </summary>
    public class OperationProvider : IOperationProvider
    {
        private static readonly Dictionary<Type, OperationTypeEnum> Kinds = new Dictionary<Type, OperationTypeEnum>
        {
            { typeof(NetworkSimOperation), OperationTypeEnum.NetworkSimOperation },
            { typeof(PressureTempProfileOperation), OperationTypeEnum.PressureTempProfileOperation },
            { typeof(SystemAnalysisOperation), OperationTypeEnum.SystemAnalysis },
            { typeof(NodalAnalysisOperation), OperationTypeEnum.NodalAnalysis },
            { typeof(DataComparisonOperation), OperationTypeEnum.ModelComparison },
            { typeof(VFPTablesOperation), OperationTypeEnum.VFPTables },
            { typeof(PerforationAnalysisOperation), OperationTypeEnum.PeorforationAnalysis },
            { typeof(GLResponseOperation), OperationTypeEnum.GasliftResponse },
            { typeof(GLDesignOperation), OperationTypeEnum.GasliftDesign },
            { typeof(GLDiagnosticsOperation), OperationTypeEnum.GasliftDiagnostics },
            { typeof(GLDipOperation), OperationTypeEnum.DeepestInjectionPoint },
            { typeof(WellCurvesOperation), OperationTypeEnum.WellPerformanceCurvesOperation },
            { typeof(WellOptimizerOperation), OperationTypeEnum.NetworkOptimizerOperation },
            { typeof(SystemPerformanceOperation), OperationTypeEnum.SystemPerformance },
            { typeof(DataMatchingOperation), OperationTypeEnum.DataMatchingOperation },
            { typeof(WellCalibrationOperation), OperationTypeEnum.WellCalibrationOperation }
        };

        private readonly global::Velroren.Production.Engineering.Model.StandardDomain.Model _model;

        public OperationProvider(global::Velroren.Production.Engineering.Model.StandardDomain.Model model)
        {
            _model = model;
        }

        public IEnumerable<KeyValuePair<IOperation, IOperationService>> GetOperationParameters(OperationTypeEnum type)
        {
            return _model.Operations.OfType<IOperation>().Where(operation => OperationType(operation) == type).SelectMany(GetOperationParameters).ToList();
        }

        public IEnumerable<KeyValuePair<IOperation, IOperationService>> GetOperationParameters(IOperation operation)
        {
            var service = ServiceDirectory.GetService(operation.GetType(), typeof(IOperationService)) as IOperationService;
            return service == null
                ? Enumerable.Empty<KeyValuePair<IOperation, IOperationService>>()
                : new[] { new KeyValuePair<IOperation, IOperationService>(operation, service) };
        }

        /// <summary>
        /// An operation of another class than the listed ones throws NotSupportedException.
        /// </summary>
        public OperationTypeEnum OperationType(IOperation operation)
        {
            OperationTypeEnum kind;
            if (operation == null || !Kinds.TryGetValue(operation.GetType(), out kind))
            {
                throw new NotSupportedException("No web API operation type for " + operation?.GetType().Name);
            }
            return kind;
        }
    }
}
