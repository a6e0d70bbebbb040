using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.EngineService;
using Velroren.Production.EngineService.Fluid;
using Velroren.Production.EngineService.SPAN;
using Velroren.Production.EngineService.Simulation;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.NetworkSimulation;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile;
using Xunit;
using static Velroren.Production.EngineService.Tests.AvroRecords;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Tests
{
    public class EngineServiceTests
    {
        private static readonly string Queue = SimulationActor.GenerateRequestAdress(new SimulationJobIdentity("model"));

        /// <summary>An engine that checks the request's type and answers with the response built from it.</summary>
        private static Engine Answering(SimulationType type, Func<SimulationRequestMessage, SimulationResponseMessage> answer)
        {
            return new Engine((queue, body) =>
            {
                Assert.Equal(Queue, queue);
                var request = Engine.Read<SimulationRequestMessage>(body);
                Assert.Equal(type, request.type);
                var response = New<SimulationResponseMessage>();
                response.type = type;
                response.success = true;
                response.messages.items.Add(new Velroren.Production.EngineService.MessageItem { message = "done", severity = MessageType.ES_INFO });
                return answer(request) ?? response;
            });
        }

        private static SimulationResponseMessage Success(SimulationRequestMessage request, Action<SimulationResponseMessage> fill)
        {
            var response = New<SimulationResponseMessage>();
            response.type = request.type;
            response.success = true;
            response.output_file_content = "out";
            fill(response);
            return response;
        }

        [Fact]
        public async Task PTProfile_MapsTheEngineStreams()
        {
            var engine = Answering(SimulationType.PTProfile, request =>
            {
                Assert.NotNull(request.pt_profile_request_message);
                return Success(request, response =>
                {
                    var stream = New<FluidStream>();
                    stream.rate = new Velroren.Production.EngineService.Fluid.Flowrate { type = FlowrateType.Liquid, flowrate = 850 };
                    var atChoke = New<StreamResultsAtEquipmentResponse>();
                    atChoke.equipment_label = "Choke";
                    atChoke.type = StreamResultType.Outlet;
                    atChoke.streams.Add(stream);
                    response.pt_profile_response_message = New<PTProfileResponseMessage>();
                    response.pt_profile_response_message.value = 1450.5;
                    response.pt_profile_response_message.stream_results.Add(atChoke);
                });
            });
            IPTProfileService service = new PTProfileServiceImpl(new ServiceActor(engine, Queue));

            var result = await service.Calculate(New<PTProfileRequestMessage>());

            Assert.True(result.Success);
            Assert.Equal(1450.5, result.Value);
            Assert.Equal("out", result.OutputFileContent);
            var choke = result.EquipmentStreamResults.Single();
            Assert.Equal("Choke", choke.EquipmentLabel);
            Assert.Equal(StreamResultType.Outlet, choke.Type);
            Assert.Equal(850, choke.Results.Single().Flowrate.Rate);
        }

        [Fact]
        public async Task PTProfile_AFailedRunKeepsItsMessagesAndNoValue()
        {
            var engine = Answering(SimulationType.PTProfile, request =>
            {
                var response = New<SimulationResponseMessage>();
                response.messages.items.Add(new Velroren.Production.EngineService.MessageItem { message = "no flow", severity = MessageType.ES_ERROR });
                return response;
            });
            IPTProfileService service = new PTProfileServiceImpl(new ServiceActor(engine, Queue));

            var result = await service.Calculate(New<PTProfileRequestMessage>());

            Assert.False(result.Success);
            Assert.True(double.IsNaN(result.Value));
            Assert.Empty(result.EquipmentStreamResults);
            var message = ((PTProfileResult)result).EngineMessages.Messages.Single();
            Assert.Equal("no flow", message.Message);
            Assert.Equal(MessageType.ES_ERROR, message.Severity);
        }

        [Fact]
        public async Task GasLiftDesign_MapsValvesAndLines()
        {
            var engine = Answering(SimulationType.GasLift, request =>
            {
                Assert.NotNull(request.gas_lift_request_message);
                Assert.Null(request.dip_request_message);
                return Success(request, response =>
                {
                    var design = New<GasLiftDesignResponseMessage>();
                    var valve = New<Velroren.Production.EngineService.Simulation.UnloadingValve>();
                    valve.depth = 1200;
                    valve.status = UnloadingValveStatus.Submerged;
                    design.unloadingValves.Add(valve);
                    design.staticLiquidLevel.end.y = 900;
                    design.dipResponseMessage.dip = 2100;
                    response.gas_lift_response_message = design;
                });
            });
            IGasLiftService service = new GasLiftServiceImpl(new ServiceActor(engine, Queue));

            var result = await service.Calculate(New<GasLiftDesignRequestMessage>());

            Assert.True(result.Success);
            var valveResult = result.UnloadingValves.Single();
            Assert.Equal(1200, valveResult.Depth);
            Assert.Equal(ValveStatus.Submerged, valveResult.Status);
            Assert.Equal(900, result.StaticLiquidLevel.Item2.Y);
            Assert.Equal(2100, result.DIPResults.DeepestInjectionPoint);
        }

        [Fact]
        public async Task DeepestInjectionPoint_MapsTheProfiles()
        {
            var engine = Answering(SimulationType.DIP, request =>
            {
                Assert.NotNull(request.dip_request_message);
                return Success(request, response =>
                {
                    response.dip_response_message = New<DIPResponseMessage>();
                    response.dip_response_message.dip = 1875;
                    response.dip_response_message.production_profile.Add(new Velroren.Production.EngineService.Simulation.Vertex { x = 10, y = 0 });
                    response.dip_response_message.production_profile.Add(new Velroren.Production.EngineService.Simulation.Vertex { x = 30, y = 1875 });
                });
            });
            IGasLiftService service = new GasLiftServiceImpl(new ServiceActor(engine, Queue));

            var result = await service.Calculate(New<DIPRequestMessage>());

            Assert.Equal(1875, result.DeepestInjectionPoint);
            Assert.Equal(Tuple.Create(30.0, 1875.0), result.ProductionProfile.Last());
            Assert.Empty(result.EquilibriumProfile);
        }

        [Fact]
        public async Task GasLiftResponse_MapsThePoints()
        {
            var engine = Answering(SimulationType.GasLiftResponse, request =>
            {
                Assert.NotNull(request.glr_request_message);
                return Success(request, response =>
                {
                    response.glr_response_message = New<GLRResponseMessage>();
                    response.glr_response_message.results.Add(new GLResponseResult { Qinj = 2, Qliq = 500, casingHeadPressure = 80, deepestInjectionPoint = 1500 });
                });
            });
            IGasLiftService service = new GasLiftServiceImpl(new ServiceActor(engine, Queue));

            var point = (await service.Calculate(New<GLRRequestMessage>())).Results.Single();

            Assert.Equal(500, point.Qliq);
            Assert.Equal(80, point.CHP);
            Assert.Equal(1500, point.DeepestInjectionPoint);
        }

        [Fact]
        public async Task NetworkSimulation_SendsItsFlagsAsOptions()
        {
            var engine = Answering(SimulationType.NetworkSimulation, request =>
            {
                Assert.Equal(new[] { NetworkSimulationService.WithAnalysisResultsOption }, request.options);
                Assert.NotNull(request.network_request_message);
                return Success(request, response =>
                {
                    response.network_response_message = New<NetworkSimulationResponseMessage>();
                    response.network_response_message.results.fluid_components.Add("C1");
                });
            });
            var service = new NetworkSimulationService(new ServiceActor(engine, Queue));

            var result = await service.Calculate(new NetworkSimulationRequestMessage(), withAnalysisResults: true);

            Assert.Equal(3, service.NumberOfProcesses);
            Assert.True(result.Success);
            Assert.Equal("C1", result.Results.fluid_components.Single());
        }

        [Fact]
        public void Span_GoesToTheSpanQueueAndReadsTheReply()
        {
            var engine = new Engine((queue, body) =>
            {
                Assert.Equal("span", queue);
                Assert.Equal(4.5, Engine.Read<SPANRequestMessage>(body).Gun.GunDiameter);
                var response = New<SPANResponseMessage>();
                response.TotalPenetration.Add(28.4);
                return response;
            });
            var request = New<SPANRequestMessage>();
            request.Gun.GunDiameter = 4.5;

            var result = new SPANCapability(engine).SPAN(request, CancellationToken.None);

            Assert.Equal(28.4, result.TotalPenetration.Single());
        }

        [Fact]
        public void Requests_TakeOnlyTheReplyToTheirOwnMessage()
        {
            var engine = new Engine((queue, body) =>
            {
                var response = New<InitializationResponseMessage>();
                response.success = true;
                return response;
            });
            engine.ReplyToAnother(New<InitializationResponseMessage>());

            var reply = new SimulationCapability(engine, Queue).Initialize(New<InitializationMessage>(), CancellationToken.None);

            Assert.True(reply.success);
            Assert.Equal("simulation-process-initialization-queue", engine.Queues.Single());
        }

        [Fact]
        public void Calculate_TurnsALostEngineIntoAFailedResponseAndDropsTheQueue()
        {
            var engine = new Engine((queue, body) => null);

            var response = new SimulationCapability(engine, Queue).Calculate(New<SimulationRequestMessage>(), new CancellationToken(true));

            Assert.False(response.success);
            Assert.All(response.messages.items, m => Assert.Equal(MessageType.ES_ERROR, m.severity));
            Assert.Equal(Queue, engine.DeletedQueues.Single());
            Assert.Throws<InvalidOperationException>(() => new SimulationCapability(engine, "").Calculate(New<SimulationRequestMessage>(), CancellationToken.None));
        }

        [Fact]
        public void JobIdentity_FollowsTheModelText()
        {
            var first = new SimulationJobIdentity("network A");

            Assert.Equal(first, new SimulationJobIdentity("network A"));
            Assert.NotEqual(first, new SimulationJobIdentity("network B"));
            Assert.Equal(SimulationActor.GenerateRequestAdress(first), SimulationActor.GenerateRequestAdress(new SimulationJobIdentity("network A")));
            Assert.Equal(first, SimulationJobIdentity.FromBase64String(first.ToBase64String()));
        }

        [Fact]
        public async Task EngineService_StartsUpToTheMissingEngineExecutables()
        {
            var messageSystem = new MessageSystem();
            var rootDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

            var ex = await Assert.ThrowsAnyAsync<Exception>(() =>
                EngineServiceFactory.Create(messageSystem, new DependencyResolverImpl(), rootDir, null));

            Assert.True(messageSystem.Initialized);
            Assert.Contains("Velroren.Production.Engineering.EngineService.SPAN.exe", ex.ToString());
        }

        private class MessageSystem : IMessageSystem
        {
            public bool Initialized { get; private set; }
            public string ConnectionDetails => "--broker_url 127.0.0.1:5672";
            public void Initialize() => Initialized = true;
            public IMessageConnection CreateConnection() => throw new InvalidOperationException();
            public void Dispose() { }
        }
    }
}
