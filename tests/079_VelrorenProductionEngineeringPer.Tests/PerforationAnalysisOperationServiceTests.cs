using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Castle.DynamicProxy;
using Velroren.Production.Engineering.EngineService.Client.Managed;
using Velroren.Production.Engineering.EngineService.Client.Managed.Tests;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.EngineService.SPAN;
using Xunit;
using static Velroren.Production.EngineService.Tests.AvroRecords;
using static Velroren.Production.Engineering.PerforationAnalysis.Tests.DomainFakes;

namespace Velroren.Production.Engineering.PerforationAnalysis.Tests
{
    // The perforation analysis job as the desktop runs it: the operation service that 079's module
    // registers gets a perforation analysis operation, sends one SPAN request per gun to the engine
    // service (played here by the test on the message connection, behind the engine service client
    // the program registers)
    // and writes the requests and the engine's answers to the operation's log.
    [Collection("NuSystem")]
    public class PerforationAnalysisOperationServiceTests
    {
        private readonly DomainFakes _fakes = new DomainFakes();

        private PerforationAnalysisOperation Operation(params PerforationGun[] guns)
        {
            var production = _fakes.Create<TubingSection>(("Name", "Production casing"), ("Grade", "N80"), ("SectionType", SectionType.Casing),
                ("InnerDiameter", 0.15), ("WallThickness", 0.01), ("Density", 7850.0), ("AnnulusMaterialDensity", 1900.0), ("BoreholeDiameter", 0.3));
            var surface = _fakes.Create<TubingSection>(("Name", "Surface casing"), ("Grade", "Z99"), ("SectionType", SectionType.Casing),
                ("InnerDiameter", 0.22), ("WallThickness", 0.012), ("Density", 7850.0), ("AnnulusMaterialDensity", 1200.0), ("BoreholeDiameter", 0.3));
            var positioned = new List<PositionedTubingSection>
            {
                _fakes.Create<PositionedTubingSection>(("TubingSection", production), ("PositionType", TubingSectionPositionType.Centralized), ("StandOff", 0.01)),
                _fakes.Create<PositionedTubingSection>(("TubingSection", surface), ("PositionType", TubingSectionPositionType.Collar), ("CollarOD", 0.27)),
            };
            return _fakes.Create<PerforationAnalysisOperation>(("OperationID", "op-1"), ("PositionedTubingSections", positioned), ("Guns", guns.ToList()),
                ("BoreholeFluidDensity", 1100.0), ("PorePressure", 20 * Psi * 1000), ("RockStrength", 5 * Psi * 1000), ("CalculateVerticalStress", false),
                ("VerticalStress", 8 * Psi * 1000), ("Porosity", 0.2), ("BulkDensity", 2400.0), ("PerforationDepth", 2000.0));
        }

        private PerforationGun Gun(string instance, double diameterInches, int chargeNo) =>
            _fakes.Create<PerforationGun>(("DurableId", new DurableId("PerforationGun", instance)), ("Diameter", diameterInches * Inch), ("ChargeNo", chargeNo),
                ("PositionType", GunPositionType.Eccentered), ("ChargeLiner", "DP"), ("StandOff", 0.5 * Inch), ("ChargeExplosiveMass", 0.025), ("ShotDensity", 12 / Foot),
                ("PenetrationModelType", PenetrationModelType.Rock), ("API19BToRP43", 0.07), ("OffsetAngle", Math.PI / 2));

        [Fact]
        public async Task RunAsync_SendsOneRequestPerGunInEngineUnitsAndLogsTheAnswers()
        {
            var engine = new SpanEngine(request =>
            {
                var answer = New<SPANResponseMessage>();
                answer.GunAngles.Add(0);
                answer.GunAngles.Add(90);
                answer.TotalPenetration.Add(10.5);
                answer.TotalPenetration.Add(11.5);
                answer.AverageTotalPenetration = request.Gun.ChargeNumber + 0.25;
                return answer;
            });
            var log = Run(new PerforationAnalysisOperationService(() => new[] { new Catalogs.SPAN.Coefficient { CoefficientId = 7, PenA = 1.5 } }),
                Operation(Gun("2", 4.5, 507), Gun("1", 3.375, 9)), engine, expectedLines: 1 + 2 * 101);

            // Guns go in the order of their durable ids, one request each, lengths in inches.
            Assert.Equal(new[] { 3.375, 4.5 }, engine.Requests.Select(r => Math.Round(r.Gun.GunDiameter, 6)));
            var request = engine.Requests[1];
            Assert.Equal(0.5, request.Gun.GunStandoff, 6);
            Assert.Equal(25.0, request.Gun.ExplosiveMass, 6);          // kg to g
            Assert.Equal(12.0, request.Gun.ShotDensity, 6);            // shots per foot
            Assert.Equal(90.0, request.Misc.GunOffsetAngle, 6);        // radians to degrees
            Assert.Equal(1.07, request.Misc.API19BtoRP43, 6);
            Assert.Equal(1.5, request.Misc.Coefficients[0]);           // charge 507 uses coefficient 7
            Assert.Equal(new double[12], engine.Requests[0].Misc.Coefficients); // charge 9 has none
            Assert.Equal(2, request.Misc.NumberOfCasings);

            // Casings from the outermost: the grade map gives the engine's code, an unknown grade
            // the fallback 5; a collar sends its OD and no standoff.
            var outer = request.Casings[0];
            var inner = request.Casings[1];
            Assert.Equal("Surface casing", outer.Name);
            Assert.Equal(5, outer.CasingGrade);
            Assert.Equal(4, outer.CasingPosition);
            Assert.Equal(0.27 / Inch, outer.CasingCollarDiameter, 6);
            Assert.Equal(0.0, outer.CasingStandoff);
            Assert.Equal(6, inner.CasingGrade);
            Assert.Equal(1, inner.CasingPosition);
            Assert.Equal(0.01 / Inch, inner.CasingStandoff, 6);
            Assert.Equal(0.17 / Inch, inner.CasingOuterDiameter, 6);
            Assert.Equal(1.9, inner.AnnulusMaterialDensity, 6);       // kg/m3 to g/cm3
            Assert.Equal(7850 * Math.PI * (0.17 * 0.17 - 0.15 * 0.15) / 4 * Foot / Pound, inner.CasingWeight, 6); // lbm/ft
            Assert.Equal(0.3 / Inch, request.Well.WellDiameter, 6);
            Assert.Equal(20000, request.Rock.PorePressure, 6);       // psia
            Assert.Equal(8000, request.Rock.OverburdenStress, 6);
            Assert.Equal(20.0, request.Rock.Porosity, 6);            // percent

            // The log: the catalog version, then per gun its inputs and the engine's answers.
            Assert.Equal("Gun catalog version no: 0", log[0]);
            Assert.Contains(" GunDiameter                       : 4.5", log);
            Assert.Contains("Total Penetration ::  11.5", log);
            Assert.Contains("Total Penetration Avg ::  507.25", log);
            Assert.Equal(2, log.Count(l => l == ":: OUTPUT ::"));
            Assert.Equal(203, log.Count);
        }

        [Fact]
        public void RunAsync_LogsOnlyTheEngineErrorsOfAGunTheEngineRefuses()
        {
            var engine = new SpanEngine(request =>
            {
                var answer = New<SPANResponseMessage>();
                answer.EngineErrorMessages.items.Add(new SpanErrorMessageItem { code = 12, message = "Casing data missing" });
                return answer;
            });
            var log = Run(new PerforationAnalysisOperationService(() => new Catalogs.SPAN.Coefficient[0]), Operation(Gun("1", 3.375, 9)), engine, expectedLines: 5);

            Assert.Contains("SPAN Calculation Error - [12] - Casing data missing", log);
            Assert.DoesNotContain(":: INPUT ::", log);
        }

        /// <summary>
        /// The task RunAsync returns ends only once every gun has run (the web host starts the
        /// next queued operation when it ends); storing the results, which the fakes can't hold,
        /// may fault it.
        /// </summary>
        [Fact]
        public async Task RunAsync_ReturnsATaskThatEndsAfterTheLastGun()
        {
            var engine = new SpanEngine(request =>
            {
                var answer = New<SPANResponseMessage>();
                answer.AverageTotalPenetration = request.Gun.ChargeNumber + 0.25;
                return answer;
            });
            ServiceDirectory.AddService(typeof(IEngineServiceClient), engine);
            var service = new PerforationAnalysisOperationService(() => new Catalogs.SPAN.Coefficient[0]);
            var log = new ConcurrentQueue<string>();
            service.EngineLogReceived += (s, e) => log.Enqueue(e.Message);

            var run = service.RunAsync(new RunOperationParameters(Operation(Gun("1", 3.375, 9), Gun("2", 4.5, 507)), null));
            await Record.ExceptionAsync(() => run);

            Assert.Equal(2, engine.Requests.Count);
            Assert.Contains("Total Penetration Avg ::  507.25", log);
        }

        /// <summary>Runs the operation with the engine registered as the program does and gathers its log.</summary>
        private static List<string> Run(PerforationAnalysisOperationService service, PerforationAnalysisOperation operation, SpanEngine engine, int expectedLines)
        {
            ServiceDirectory.AddService(typeof(IEngineServiceClient), engine);
            var lines = new BlockingCollection<string>();
            service.EngineLogReceived += (s, e) => lines.Add(e.Message);
            service.RunAsync(new RunOperationParameters(operation, null));
            var log = new List<string>();
            while (log.Count < expectedLines && lines.TryTake(out var line, TimeSpan.FromSeconds(60)))
                log.Add(line);
            return log;
        }

        /// <summary>
        /// The engine service whose SPAN service sends each request on the message connection to
        /// the test's engine, which reads the request and answers it (065's tests play the engine
        /// the same way, with the service actor reduced to its capability).
        /// </summary>
        private class SpanEngine : IEngineServiceClient, ISPANServiceActor, IInterceptor
        {
            private readonly SPANCapability _capability;

            public SpanEngine(Func<SPANRequestMessage, SPANResponseMessage> answer)
            {
                _capability = new SPANCapability(new Engine((queue, body) =>
                {
                    Assert.Equal("span", queue);
                    Requests.Add(Engine.Read<SPANRequestMessage>(body));
                    return answer(Requests.Last());
                }));
            }

            public List<SPANRequestMessage> Requests { get; } = new List<SPANRequestMessage>();

            public Task<IEngineService> EngineServiceHandler =>
                Task.FromResult((IEngineService)new ProxyGenerator().CreateInterfaceProxyWithoutTarget(typeof(IEngineService), this));

            public void Intercept(IInvocation invocation)
            {
                invocation.ReturnValue = invocation.Method.Name == nameof(IEngineService.GetSPANService) ? Task.FromResult((ISPANService)new SPANServiceImpl(this)) : null;
            }

            public Task Initialize() => Task.FromResult(0);

            public Task<ISPANResult> Calculate(SPANRequestMessage requestMessage) => Task.Run(() => _capability.SPAN(requestMessage, CancellationToken.None));

            public Task Terminate() => Task.FromResult(0);
        }
    }
}
