using System.Reflection;
using Velroren.Production.Engineering.MdbImporter;
using Xunit;

namespace Velroren.Production.Engineering.MdbImporter.Tests
{
    // The import itself reads through the Jet OLE DB provider, which Mono does not implement, and
    // the host's named-pipe binding is incomplete under Mono: only what runs before them is tested.
    public class MdbImporterServiceTests
    {
        [Fact]
        public void Service_AnswersAndGivesNoDataSetWithoutADatabase()
        {
            var service = new MdbImporterService();

            Assert.Equal("You entered: ping", service.GetData("ping"));
            // The client counts a null data set as a failed import.
            Assert.Null(service.GetDataSet(" ", "SELECT * FROM Wells"));
        }

        [Fact]
        public void Host_ReadsItsConsoleTextsFromTheResources()
        {
            var strings = typeof(MdbImporterService).Assembly.GetType("Velroren.Production.Engineering.MdbImporter.Host.Strings");
            string Text(string name) => (string)strings.GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

            Assert.Equal("Service listening at net.pipe://localhost/MdbImporterPipes/x", string.Format(Text("ServiceListening"), "net.pipe://localhost/MdbImporterPipes/x"));
            Assert.Equal("Press any key to exit.", Text("PressAnyKeyToExit"));
        }
    }
}
