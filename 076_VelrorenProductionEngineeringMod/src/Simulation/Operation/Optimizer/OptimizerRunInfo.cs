/*
 * Holds the state of one well optimizer run and drives the call to the engine's optimizer service.
 * Callers set OperationInput, EnginePathProviderService and Wells before calling GetResponse.
 * GetResponse then packs the referenced files as attachments, obtains the service, records the
 * optimizer wells in UidMap, subscribes the progress accumulator and runs the calculation. Dispose
 * detaches the accumulator, disposes it and stops the engine client taken from ServiceDirectory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.EngineService.Client_CLR;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    public class OptimizerRunInfo : IDisposable
    {
        /// <summary>
        /// Stays null until GetResponse obtains the service, which is why Unsubscribe checks it
        /// before detaching the accumulator.
        /// </summary>
        IWellOptimizerService _IWOS = null;
        OperationInput _operationInput = null;
        Velroren.Production.Engineering.Model.Infrastructure.Engine.IEnginePathProviderService _enginePathProviderService;
        readonly WellOptimizerOperation _operation = null;
        readonly Guid _opId = Guid.Empty;
        readonly int _numberOfProcessors;
        readonly OptimizerPlotResultsAccumulator _progressMessages;
        /// <summary>
        /// Becomes true only through the callback that GetResponse passes to
        /// GetWellOptimizerService; the constructor starts it at false.
        /// </summary>
        bool _serviceStarted;
        /// <summary>
        /// Keyed by the same integers as Wells. GetResponse only adds or overwrites entries and
        /// never clears the map, so a second call keeps entries from the first.
        /// </summary>
        readonly Dictionary<int, OptimizerRunConstraintInfo> _uidMap = new Dictionary<int, OptimizerRunConstraintInfo>();
        Dictionary<int, string> _wellNames = new Dictionary<int, string>();
        Dictionary<int, WellHead> _wells = new Dictionary<int, WellHead>();

        public OptimizerRunInfo(Guid opId, WellOptimizerOperation op, int numberOfProcessors, OptimizerPlotResultsAccumulator progressMessages) {
            _opId = opId;
            _operation = op;
            _numberOfProcessors = numberOfProcessors;
            _progressMessages = progressMessages;
            ServiceStarted = false;
        }

        public Dictionary<int, OptimizerRunConstraintInfo> UidMap {
            get { return _uidMap;}
        }

        public OperationInput OperationInput {
            get { return _operationInput; }
            set { _operationInput = value; }
        }

        public Velroren.Production.Engineering.Model.Infrastructure.Engine.IEnginePathProviderService EnginePathProviderService {
            get { return _enginePathProviderService; }
            set { _enginePathProviderService = value; }
        }
        
        public WellOptimizerOperation Operation {
            get { return _operation; }
        }

        public Guid OpId {
            get { return _opId; }
        }

        public int NumberOfProcessors {
            get { return _numberOfProcessors; }
        }

        public Dictionary<int, string> WellNames {
            get { return _wellNames; }
            set { _wellNames = value; }
        }

        public Dictionary<int, WellHead> Wells {
            get { return _wells; }
            set { _wells = value; }
        }

        public OptimizerPlotResultsAccumulator ProgressMessages {
            get { return _progressMessages; }
        }

        public bool ServiceStarted {
            get { return _serviceStarted; }
            private set { _serviceStarted = value; }
        }

        /// <summary>
        /// The accumulator is detached from the service before it is disposed. Stop is called on
        /// the engine client even when GetResponse never ran and Unsubscribe had nothing to do.
        /// </summary>
        public void Dispose() {
            Unsubscribe();
            ProgressMessages.Dispose();
            ServiceDirectory.GetService<IEngineServiceClrClient>().Stop();
        }

        public void Unsubscribe() {
            if (_IWOS != null) {
                _IWOS.unsubscribe(ProgressMessages);
            }
        }

        /// <summary>
        /// Throws if OperationInput or any entry in referencedFiles is null. Returns null when the
        /// calculation raises an SEHException.
        /// </summary>
        public Velroren.Production.EngineService.WellOptimizerResponseMessage GetResponse(Velroren.Production.EngineService.WellOptimizerRequestMessage  request, List<OperationInput.FileInfo> referencedFiles) {
            var attachments = new List<Velroren.Production.EngineService.Simulation.AttachmentFile>();
            foreach (var fileInfo in referencedFiles) {
                // Encoding.ASCII turns any non-ASCII character in the body into '?', so each
                // attachment holds exactly one byte per character.
                attachments.Add(new Velroren.Production.EngineService.Simulation.AttachmentFile(){filename = fileInfo.Name, content = Encoding.ASCII.GetBytes(fileInfo.Body)});
            }
            // The processor count is cast to uint, so a negative value wraps to a very large one.
            _IWOS = ServiceDirectory.GetService<IEngineServiceClrClient>().GetWellOptimizerService(OperationInput.Body, (uint)NumberOfProcessors, "", EnginePathProviderService, attachments, () => { ServiceStarted = true; });

            foreach (var item in Wells) {
                LocalConstraintItem pcp;
                // Each well that the operation reports as an optimizer well is recorded with the
                // Gaslift constraint type under its Wells key.
                if (item.Value.IsOptimizerWell(Operation, out pcp)) {
                    UidMap[item.Key] = new OptimizerRunConstraintInfo(item.Value, OptimizerConstraintTypes.Gaslift);
                }

            }
            // Initialization comes first, then the accumulator is subscribed, so that messages
            // raised during calculate reach it.
            _IWOS.initialization_messages();
            _IWOS.subscribe(ProgressMessages);
            Velroren.Production.EngineService.WellOptimizerResponseMessage resp = null;
            // Only SEHException is caught and logged, which leaves resp null; any other exception
            // propagates to the caller.
            try {
                resp = _IWOS.calculate(request, Velroren.Production.Engineering.EngineService.Client_CLR.Constants.default_client_max_search_optimization_time());
            } catch (SEHException sehe) {
                NuLogger.Error(dh17u8.mf5ztghr("", 55697), sehe);
            }
            return resp;
        }
    }
}
