using System;
using System.Collections.Generic;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Xunit;

namespace Velroren.Production.Engineering.Simulation.Olga.Tests
{
    /// <summary>
    /// Pipesim2Olga as the converter window calls it. Converting needs a model made through 076,
    /// which can't be had here (076's metamodel is not built), and the start already stops.
    /// </summary>
    [Collection("NuSystem")]
    public class Pipesim2OlgaTests
    {
        [Fact]
        public void ConvertStopsWhereTheShellModuleCreatesTheCatalogService()
        {
            var messages = new List<string>();
            Action<string, MessageType> record = (message, type) => messages.Add(message);
            Logger.MessageWritten += record;
            try
            {
                // InitializeOcean sets up the model's system and the database service, then the
                // module loader starts the model's Ocean services (075) and the shell module (082),
                // whose catalog service combines the catalog folder with the SPAN catalog's file
                // name, a hidden string that stands as null.
                var stop = Assert.Throws<ArgumentNullException>(() => new Pipesim2Olga().Convert(null, Path.Combine(Path.GetTempPath(), "absent.pips")));
                Assert.Contains("CatalogService..ctor", stop.StackTrace);
                Assert.Contains("UiModuleInitializer.Startup", stop.StackTrace);
                Assert.Contains("ShellModule.Initialize", stop.StackTrace);
                Assert.Contains("Pipesim2Olga.InitializeOcean", stop.StackTrace);
            }
            finally
            {
                Logger.MessageWritten -= record;
                Pipesim2Olga.TeardownOcean();
            }

            // The start is outside Convert's try block, so no error is logged and nothing is
            // written.
            Assert.Equal(new[] { "Conversion Started", "Clearing previous results", "Initializing Pipesim libraries" }, messages);
            Assert.Equal(NuSystemState.None, NuSystem.State);
        }

        [Fact]
        public void AModelFileThatDoesNotExistStopsTheOpeningBeforeAnyServiceIsAsked()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pips");

            var stop = Assert.Throws<FileNotFoundException>(() => Pipesim2Olga.OpenWorkspace(file));

            Assert.Contains(Path.GetFileName(file), stop.Message);
        }
    }
}
