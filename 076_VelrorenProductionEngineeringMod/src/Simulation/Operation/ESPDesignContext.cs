using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// What one sub-operation of an ESP design runs with: the design operation and the kind of
    /// sub-operation, the operation lines and ESP description written for it, the user-defined
    /// nodes added to the well's flow path, and the result the engine gives back
    /// (ESPDesignInitializer.SetupESPDesignOperationContext builds it).
    /// </summary>
    internal class ESPDesignContext
    {
        public ESPDesignOperation EspDesignOperation { get; set; }

        /// <summary>The design operation, as the engine factory names it.</summary>
        public ESPDesignOperation Operation => EspDesignOperation;

        /// <summary>The design operation, as the sub-operation input writer names it.</summary>
        public ESPDesignOperation DesignOperation => EspDesignOperation;

        public ESPSubOperationType Type { get; set; }

        /// <summary>The kind of sub-operation, as the engine factory names it.</summary>
        public ESPSubOperationType SubOperationType => Type;

        /// <summary>The result of the sub-operation, read back from the engine.</summary>
        public ESPDesignResult ESPDesignResult { get; set; }

        /// <summary>The result of a sub-operation run in the memory-resident engine.</summary>
        public ESPDesignResult MemoryResidentESPResult => ESPDesignResult;

        public string OperationLines { get; set; }

        public IImplESPDescription EspDescription { get; set; }

        public UserDefinedFlowPathNode FlowingBottomholePressureNode { get; set; }

        public UserDefinedFlowPathNode[] UserDefinedFlowPathNodes { get; set; }

        /// <summary>The user-defined nodes that the input writer adds as equipment.</summary>
        public UserDefinedFlowPathNode[] UserDefinedNodes => UserDefinedFlowPathNodes;
    }
}
