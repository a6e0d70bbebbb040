using System;
using System.IO;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Xunit;
using static Velroren.Production.Common.Diagnostics.Status;

namespace Velroren.Production.Engineering.Model.StandardDomain.Tests
{
    /// <summary>
    /// The model's jobs through 076's own classes, as far as each gets here. A model workspace
    /// starts with a temporary file from kernel32's GetTempFileName, which Mono lacks; past it, the
    /// model's data source would stop at the metamodel (Seabed_510_2013_MetaModel is not built).
    /// </summary>
    [Collection("NuSystem")]
    public class JobTests : ModelHost
    {
        /// <summary>The desktop's new-model command (063) creates the workspace that the well, flowline, junction, source and sink go into.</summary>
        private static void AssertCreatingAModelStopsAtTheTempFile()
        {
            var e = Assert.Throws<EntryPointNotFoundException>(() => WorkspaceDataRoot.Create(WorkspaceType.Network, message => { }));
            var frames = e.StackTrace.Split('\n');
            Assert.Contains("NativeMethods.GetTempFileName", frames[0]);
            Assert.Contains(frames, frame => frame.Contains("FileArchiveManager.Create"));
        }

        [Fact]
        public void CreatingAModelWorkspaceStopsAtTheWindowsTempFileCall()
        {
            AssertCreatingAModelStopsAtTheTempFile();
        }

        [Fact]
        public void ValidationReportsAMissingRequiredPropertyAndOneOutOfItsBounds()
        {
            // Created as 091's host creates it; its rules come from the resource ValidationRules.csv.
            var service = new ValidationService();

            var missing = service.ValidateProperty(typeof(Sink), "Pressure", double.NaN);
            Assert.Equal(ValidationMessageType.MustBeSpecified, missing.MessageType);
            Assert.Equal("Pressure", missing.Property);
            Assert.Equal("Pressure", missing.Rule.UnitMeasurement);

            Assert.Equal(ValidationMessageType.GreaterThan, service.ValidateProperty(typeof(Sink), "Pressure", 0.0).MessageType);
            Assert.Null(service.ValidateProperty(typeof(Sink), "Pressure", 1e5));
            Assert.Null(service.ValidateProperty(typeof(Sink), "Pressure", double.NaN, ignoreRequired: true));
            Assert.Null(service.ValidateProperty(typeof(Sink), "GasFlowRate", double.NaN));
            Assert.Equal(ValidationMessageType.GreaterThanOrEqualTo, service.ValidateProperty(typeof(Sink), "GasFlowRate", -1.0).MessageType);
        }

        [Fact]
        public void NetworkSimulationInputWaitsOnTheModelItsOperationBelongsTo()
        {
            // The model's start registers the engine that writes a network operation's keyword input.
            Assert.Equal("SimpleNetworkSimulationEngine", ServiceDirectory.GetService<IOperationService>(typeof(NetworkSimOperation)).GetType().Name);
            AssertCreatingAModelStopsAtTheTempFile();
        }

        [Fact]
        public void OpeningAPipsFileStopsAtItsHiddenFileExtensions()
        {
            // A SQLite model file made through 062; CanOpen compares the extension with the
            // ProjectFileSpec names, whose values were hidden strings.
            var file = Path.Combine(Path.GetTempPath(), "model-" + Guid.NewGuid().ToString("N") + ".pips");
            ServiceDirectory.GetService<IDatabaseService>().CreateDatabase(file);
            try
            {
                Assert.False(WorkspaceDataRoot.CanOpen(file));
                var e = Assert.Throws<NotSupportedException>(() => WorkspaceDataRoot.Open(file, WorkspaceType.Network, null, message => { }, new TestingImplementation()));
                Assert.Equal("OpenWorkspaceCore", e.TargetSite.Name);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ImportingAWellOpensItsFileAndStopsAtTheUnbuiltTableNames()
        {
            // The desktop's well import (063 WellImportService) hands the well's SQLite file to the importer,
            // which opens it through 062 to clear the tables an import must not bring; the type-to-table
            // map it then reads is filled by no built class.
            var file = Path.Combine(Path.GetTempPath(), "well-" + Guid.NewGuid().ToString("N") + ".db");
            using (var connection = ServiceDirectory.GetService<IDatabaseService>().NewConnection("Data Source=" + file))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = "CREATE TABLE Well (Id INTEGER)";
                command.ExecuteNonQuery();
            }

            try
            {
                var e = Assert.Throws<NullReferenceException>(() => new Export.WellImporter(file));
                Assert.Contains(e.StackTrace.Split('\n'), frame => frame.Contains("RemoveUnwantedTables.PrepareDatabaseForImport"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
