/*
 * Bundles what an operation run needs: the operation, engine settings, an id, output variables,
 * boundary conditions, sensitivities, an engine path provider and a refresh flag. The short
 * constructor takes boundary conditions from the operation and the path provider from the service
 * directory. It takes sensitivities from the operation's own list when it is a single branch
 * operation, and an empty sequence otherwise. The long constructor first runs the short one with a
 * default id, then overrides each value it was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using System.IO;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// This holds all the parameters that are passed to a <see cref="IOperationRunner"/>.
    /// </summary>
    public class RunOperationParameters
    {
        private IOperationExtension operation;
        private IEnginePathProviderService pathProviderService;
        private EngineSettings engineSettings;
        private Guid opId;
        private IEnumerable<IOutputVariable> outputVariables;
        private IEnumerable<IBoundaryPairExtension> boundaryConditions;
        private IEnumerable<ISensitivityVariableExtension> sensitivities;
        private bool refreshFlowPath;

        /// <summary>
        /// The operation must not be null because its BoundaryConditions are read here; opId
        /// defaults to the empty Guid.
        /// </summary>
        public RunOperationParameters(IOperationExtension operation, EngineSettings engineSettings, Guid opId = default(Guid))
        {
            this.Operation = operation;
            this.EngineSettings = engineSettings;
            this.OperationId = opId;

            BoundaryConditions = operation.BoundaryConditions;

            this.materializeSensitivity();
            this.EnginePathProviderService = ServiceDirectory.GetService<IEnginePathProviderService>();
        }

        public RunOperationParameters(
            IOperationExtension operation, 
            EngineSettings engineSettings, 
            Guid opId, 
            IEnumerable<IOutputVariable> outputVariables, 
            IEnumerable<IBoundaryPairExtension> boundaryConditions, 
            IEnumerable<ISensitivityVariableExtension> sensitivities,
            IEnginePathProviderService pathProviderService)
            : this(operation, engineSettings)
        {
            // Set again because the chained call passed no id.
            this.OperationId  = opId;

            // A null output list leaves OutputVariables null, since the short constructor never
            // sets it.
            if (outputVariables != null)
            {
                // ToList takes a snapshot, so later changes to the caller's sequence are not seen
                // here.
                this.OutputVariables = outputVariables.ToList();
            }

            // A null boundary list keeps the operation's own boundary conditions set by the
            // chained call.
            if (boundaryConditions != null)
            {
                BoundaryConditions = boundaryConditions.ToList();
            }

            // Assigned first and then, if null, refilled from the operation, so a null argument
            // falls back to the single branch list or the empty sequence.
            this.Sensitivities = sensitivities;
            if (sensitivities == null)
            {
                this.materializeSensitivity();
            }

            // Replaces the service-directory provider unconditionally, even with null.
            this.EnginePathProviderService = pathProviderService;
        }

        public IOperationExtension Operation
        {
            get
            {
                return this.operation;
            }

            private set
            {
                this.operation = value;
            }
        }

        /// <summary>
        /// Path provider for engine.
        /// </summary>
        public IEnginePathProviderService EnginePathProviderService
        {
            get
            {
                return this.pathProviderService;
            }

            set
            {
                this.pathProviderService = value;
            }
        }

        public EngineSettings EngineSettings
        {
            get
            {
                return this.engineSettings;
            }

            private set
            {
                this.engineSettings = value;
            }
        }

        public Guid OperationId
        {
            get
            {
                return this.opId;
            }

            private set
            {
                this.opId = value;
            }
        }

        public IEnumerable<IOutputVariable> OutputVariables
        {
            get
            {
                return this.outputVariables;
            }

            private set
            {
                this.outputVariables = value;
            }
        }

        public IEnumerable<IBoundaryPairExtension> BoundaryConditions
        {
            get
            {
                return this.boundaryConditions;
            }

            private set
            {
                this.boundaryConditions = value;
            }
        }

        public IEnumerable<ISensitivityVariableExtension> Sensitivities
        {
            get
            {
                return this.sensitivities;
            }

            set
            {
                this.sensitivities = value;
            }
        }

        /// <summary>
        /// Neither constructor sets this, so it starts false.
        /// </summary>
        public bool RefreshFlowPath
        {
            get
            {
                return this.refreshFlowPath;
            }

            set
            {
                this.refreshFlowPath = value;
            }
        }

        /// <summary>
        /// Resets to an empty sequence first, so operations that are not single branch get no
        /// sensitivities; a single branch operation's SensitivityList is used as returned.
        /// </summary>
        private void materializeSensitivity()
        {
            this.Sensitivities = Enumerable.Empty<ISensitivityVariableExtension>();
            var opSinglebranch = this.Operation as SingleBranchOperation;
            if (opSinglebranch != null)
            {
                this.Sensitivities = opSinglebranch.SensitivityList;
            }
        }
    }
}
