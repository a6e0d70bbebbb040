using System;
using System.Diagnostics;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain;
using Xunit;

namespace Velroren.Production.Engineering.ModelConverter.Tests
{
    /// <summary>
    /// Runs the converter as a user does (mono Velroren.Production.Engineering.ModelConverter.exe
    /// ...), in a folder of its own.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "modelconverter-" + Guid.NewGuid().ToString("N"));

        public ProgramTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static (int ExitCode, string Output) Run(params string[] args)
        {
            string exe = typeof(ConverterSystemFactory).Assembly.Location;
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Path.GetDirectoryName(exe)
            };
            using (var process = Process.Start(info))
            {
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output + error.Result);
            }
        }

        private string Write(string name, string text = "old")
        {
            string path = Path.Combine(folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void NoArgumentsAWrongOptionOrTooManyPrintTheUsage()
        {
            foreach (var args in new[] { new string[0], new[] { "-x", folder }, new[] { "-T", folder }, new[] { "-sqlce" }, new[] { "-t", folder, "more" } })
            {
                var run = Run(args);
                Assert.Equal(0, run.ExitCode);
                Assert.StartsWith("Usage: Velroren.Production.Engineering.ModelConverter.exe [options] <source>", run.Output);
            }
        }

        [Fact]
        public void APathThatDoesNotExistIsReported()
        {
            string missing = Path.Combine(folder, "missing");
            Assert.Equal((0, "Error! Folder or file does not exist: [" + missing + "].\n"), Run("-t", missing + "/"));
            Assert.Equal((0, "Error! Folder or file does not exist: [" + missing + ".sdf].\n"), Run("-SQLCE", missing + ".sdf"));
        }

        [Fact]
        public void WithNothingToDoTheProgramSaysSoAndDoesNotStart()
        {
            Write("notes.txt");
            string sdf = Write("db/catalog.sdf");
            Write("db/catalog.sqlite");

            Assert.Equal((0, "No models to test.\n"), Run("-t", folder));
            Assert.Equal((0, "No models to convert.\n"), Run(folder));
            Assert.Equal((0, "No .sdf files to convert.\n"), Run("-sqlce", sdf));
        }

        [Fact]
        public void EachJobWithWorkStopsWhereStartUpCreatesTheCatalogService()
        {
            // The start-up registers the model's system, database, Ocean modules and services up
            // to the catalog service, whose SPAN catalog file name is a hidden string: creating it
            // throws before any model or database is touched, and the program ends with code 1.
            string model = Write("models/well.pips");
            string sdf = Write("db/catalog.sdf");

            foreach (var args in new[] { new[] { "-t", Path.GetDirectoryName(model) }, new[] { model }, new[] { "-sqlce", folder } })
            {
                var run = Run(args);
                Assert.Equal(1, run.ExitCode);
                Assert.Contains("Unhandled Exception:\nSystem.ArgumentNullException: Value cannot be null.\nParameter name: path3", run.Output);
                Assert.Contains("at Velroren.Production.Engineering.Model.StandardDomain.CatalogService..ctor", run.Output);
                Assert.Contains("at Velroren.Production.Engineering.ModelConverter.ModelConverterBootstrap.Startup", run.Output);
                Assert.DoesNotContain("stopped.", run.Output);
            }
            Assert.Equal(new[] { model }, Directory.GetFiles(Path.GetDirectoryName(model)));
            Assert.False(File.Exists(Path.ChangeExtension(sdf, ".sqlite")));
        }
    }

    /// <summary>
    /// Starts the converter in this process as Program does, up to where its start-up stops, and
    /// runs its converters with the services registered by then.
    /// </summary>
    public class ConverterTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "modelconverter-" + Guid.NewGuid().ToString("N"));
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter console = Console.Out;

        public ConverterTests()
        {
            Directory.CreateDirectory(folder);
            var stop = Assert.Throws<ArgumentNullException>(() => ModelConverterBootstrap.Startup());
            Assert.Equal("path3", stop.ParamName);
            // Registered by then: the database service and converter, and the converter's own
            // result store, which keeps no results.
            Assert.NotNull(ServiceDirectory.GetService<IDatabaseService>());
            Assert.False(Assert.IsType<InMemoryImplResultStoreFactory>(ServiceDirectory.GetService<IImplResultStoreFactory>()).IsPersisted);
            Console.SetOut(output);
        }

        public void Dispose()
        {
            Console.SetOut(console);
            ModelConverterBootstrap.Shutdown();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AnSdfDatabaseIsCopiedAndTheConverterReportsThatItsEngineIsAbsent()
        {
            string sdf = Path.Combine(folder, "catalog.sdf");
            File.WriteAllText(sdf, "SQL Server Compact database");

            var converter = ConverterFactory.Create(sdf);
            Assert.True(converter.HasFileToConverter);
            converter.Convert();

            Assert.Equal("Converting: " + sdf + "\n  FAILED: " + sdf + " - " + DatabaseConvertToSqLiteException.CannotOpenWorkspaceMessage + "\n", output.ToString());
            // The failed copy is removed, so a second run converts the file again.
            Assert.False(File.Exists(Path.ChangeExtension(sdf, ".sqlite")));
            Assert.True(ConverterFactory.Create(sdf).HasFileToConverter);
        }

        [Fact]
        public void AFolderConversionRemovesTheCopyOfAnSdfItCouldNotConvert()
        {
            string sdf = Path.Combine(folder, "db", "catalog.sdf");
            Directory.CreateDirectory(Path.GetDirectoryName(sdf));
            File.WriteAllText(sdf, "SQL Server Compact database");

            ConverterFactory.Create(folder).Convert();

            Assert.Contains("Failed: 1\n", output.ToString());
            // Removed, so the next run converts it instead of skipping it as existing.
            Assert.False(File.Exists(Path.ChangeExtension(sdf, ".sqlite")));
        }

        [Fact]
        public void AModelIsNotOpenedSinceThePipsExtensionIsAHiddenString()
        {
            // WorkspaceDataRoot.CanOpen compares with ProjectFileSpec's extensions, hidden strings
            // that stand as their own names, so a .pips file is refused before it is opened.
            string model = Path.Combine(folder, "well.pips");
            File.WriteAllText(model, "model");

            ModelConverterFactory.Create(folder).Convert(true);
            ModelConverterFactory.Create(model).Convert(false);

            Assert.Equal("Testing model [" + model + "]...\nCannot test model [" + model + "].\n"
                + "Converting model [" + model + "]...\nCannot convert model [" + model + "].\n", output.ToString());
        }
    }
}
