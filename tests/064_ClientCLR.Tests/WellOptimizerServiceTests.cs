using System.Collections.Generic;
using Velroren.Production.Engineering.EngineService.Client_CLR;
using Velroren.Production.EngineService;
using Velroren.Production.EngineService.Simulation;
using Xunit;

namespace Velroren.Production.Engineering.EngineService.Client_CLR.Tests
{
    public class WellOptimizerServiceTests
    {
        private class Receiver : IWellOptimizerMessageReceiver
        {
            public List<MessageItem> message_list { get; } = new List<MessageItem>();

            public void event_handler(WellOptimizerResponseMessage response)
            {
                message_list.AddRange(response.messages.items);
            }
        }

        /// <summary>
        /// The optimizer job as the domain model's engine client runs it: launcher, factory,
        /// service, then the model and the request. Without the native engines both report the
        /// engines absent as an error.
        /// </summary>
        [Fact]
        public void OptimizerRunReportsTheAbsentEnginesAsAnError()
        {
            using (var launcher = new ProcessManagerLauncher("engines", "", true))
            using (var factory = new EngineServiceFactory(launcher.broker_url))
            {
                var data = new EngineServiceFactoryData
                {
                    simulation_model = "MODEL",
                    number_of_processes = 2,
                    debug_numbers = "",
                    attachments = new List<AttachmentFile> { new AttachmentFile { filename = "well.pwi", content = new byte[] { 1 } } }
                };
                IWellOptimizerService service = factory.get_well_optimizer_service(data);
                var receiver = new Receiver();
                service.subscribe(receiver);

                var failure = Assert.Throws<SimulationException>(() => service.initialization_messages());
                Assert.Equal(MessageType.ES_ERROR, failure._severity);
                Assert.Equal(failure._msg, Assert.Single(failure._message_items).message);

                var request = new WellOptimizerRequestMessage
                {
                    debug_numbers = "",
                    well_curve_data = new List<WellCurveData>(),
                    unoptimized_wells = new List<UnOptimizedWellData>(),
                    optimized_wells = new List<OptimizedWellData>(),
                    dual_wells = new List<WellCoupling>(),
                    flowline_constraints = new List<LocalConstraint>(),
                    sink_constraints = new List<LocalConstraint>(),
                    global_constraints = new List<GlobalConstraint>()
                };
                failure = Assert.Throws<SimulationException>(() => service.calculate(request, Constants.default_client_max_search_optimization_time()));
                Assert.Equal(failure.Message, failure._msg);
                Assert.Empty(receiver.message_list);
            }
        }
    }
}
