using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Velroren.Ocean.Coordinates;
using Velroren.Ocean.Core;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain.Initialization;
using Xunit;

namespace Velroren.Production.Engineering.Model.Infrastructure.OceanServices.Tests
{
    /// <summary>
    /// Starts the model's system and the Ocean modules once, the way the model converter program
    /// does (NuSystem.SetupBase with 075's system factory, the database service, then
    /// ModelApiZeelandModule with the coordinate engine).
    /// </summary>
    public sealed class ProgramStart : IDisposable
    {
        public ProgramStart()
        {
            Assert.Empty(NuSystem.SetupBase(new ZeelandSystemFactory(), new PipesimSystemFactory(), out INuWorkspaceManager workspaceManager));
            DatabaseSelector.StartDatabaseService();
            ModelApiZeelandModule.AddEsriModuleAndCoordinates();
            ModelApiZeelandModule.Instance.Initialize();
            ModelApiZeelandModule.Instance.Integrate();
            ModelApiZeelandModule.Instance.IntegratePresentation();
        }

        public void Dispose()
        {
            ModelApiZeelandModule.Instance.Disintegrate();
            ModelApiZeelandModule.Instance.Dispose();
            NuSystem.Teardown();
        }
    }

    [Collection("NuSystem")]
    public class OceanServicesTests : IClassFixture<ProgramStart>
    {
        private static IPipesimUnitCatalog ProductionCatalog => NuSystem.GetServices<IProductionUnitsService>().Single().ProductionCatalog;

        [Fact]
        public void TheModulesStartTheUnitAndCoordinateServicesAndTheModelConvertsBetweenSiAndEngineUnits()
        {
            Assert.NotNull(CoreSystem.GetService<IUnitService>());
            Assert.NotNull(CoreSystem.GetService<ICoordinateService>());

            IModelUnitConverter converter = ModelUnitConverterFactory.UnitConverter;
            Assert.IsType<ModelUnitConverterImpl>(converter);
            // The engine works in field units: psi and degrees Fahrenheit.
            Assert.Equal(14.6959488, converter.PressureToEngine(101325.0), 6);
            Assert.Equal(101325.0, converter.PressureToSI(14.6959487755), 3);
            Assert.Equal(32.0, converter.TemperatureToEngine(273.15), 9);
            Assert.Equal(373.15, converter.TemperatureToSI(212.0), 9);
        }

        [Fact]
        public void AGaugePressureIsReadAgainstTheStandardAtmosphereWhenNoModelIsOpen()
        {
            var catalog = ProductionCatalog;
            IUnitConverter toGauge = catalog.GetConverter(catalog.GetUnit("Pa"), catalog.GetUnit("psig"));
            IUnitConverter toAbsolute = catalog.GetConverter(catalog.GetUnit("psi"), catalog.GetUnit("Pa"));

            Assert.IsType<GaugePressureConverter>(toGauge);
            Assert.Equal(0.0, toGauge.Convert(101325.0), 9);
            Assert.Equal(1.0, toGauge.Convert(101325.0 + 6894.757293168361), 9);
            Assert.Equal(new[] { 0.0, 1.0 }, toGauge.Convert(new[] { 101325.0, 101325.0 + 6894.757293168361 }).Select(v => Math.Round(v, 9)));
            // A converter that keeps zero at zero is not a gauge one.
            Assert.IsNotType<GaugePressureConverter>(toAbsolute);
            Assert.Equal(6894.757293168361, toAbsolute.Convert(1.0), 9);
        }

        [Fact]
        public void TheEngineMeasurementsOfTheUnitTableConvertBetweenSiAndEngineUnits()
        {
            // Distance, Latitude, ... are the engine's own measurements (061's unit-class table),
            // made in the catalog under the reference catalog's Length, Plane_Angle, ...
            IModelUnitConverter converter = ModelUnitConverterFactory.UnitConverter;
            Assert.Equal(1.0, converter.DistanceToEngine(0.3048), 12);
            Assert.Equal(Math.PI, converter.LatitudeToSI(180.0), 12);
            // A measurement whose dimension the reference catalog lacks is not in the table.
            Assert.Null(ProductionCatalog.GetUnitMeasurement("Differential_Temperature"));
            Assert.Throws<NullReferenceException>(() => converter.DifferentialTemperatureToEngine(1.0));
            // The coordinate service converts through Latitude; Web Mercator (3857) is not held by the projection engine.
            Assert.StartsWith("Id = CoordinateSystemInstanceNotFound", Assert.Throws<Exception>(() => new CoordinateConversionService().ConvertProjectedYToLatitudeSIUnit(0)).Message);
        }

        [Fact]
        public void ModelMessagesGoToTheEnterpriseLoggerUnderTheirCategory()
        {
            var listener = new RecordingListener();
            Trace.Listeners.Add(listener);
            try
            {
                NuLogger.Error("no fluid", LogCategories.MessageCenter);
                NuLogger.Write("console line", LogCategories.Console, TraceEventType.Information);
                NuLogger.Write("user line", LogCategories.User, TraceEventType.Warning);
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }

            Assert.Contains(listener.Lines, l => l.Category == "MessageCenter" && l.Message.StartsWith("Error: ") && l.Message.EndsWith("no fluid"));
            Assert.Contains(listener.Lines, l => l.Category == "Console" && l.Message.EndsWith("console line"));
            // Every other category is written as General.
            Assert.Contains(listener.Lines, l => l.Category == "General" && l.Message.StartsWith("Warning: ") && l.Message.EndsWith("user line"));
        }

        private sealed class RecordingListener : TraceListener
        {
            public readonly List<(string Category, string Message)> Lines = new List<(string, string)>();

            public override void WriteLine(string message, string category)
            {
                Lines.Add((category, message));
            }

            public override void Write(string message)
            {
            }

            public override void WriteLine(string message)
            {
            }
        }
    }
}
