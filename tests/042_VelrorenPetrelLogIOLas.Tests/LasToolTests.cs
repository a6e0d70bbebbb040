using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Velroren.Petrel.Log.IO.Las.Tests
{
    /// <summary>The LAS tool example (examples/LasTool) over the reader, started as its command line starts it.</summary>
    public class LasToolTests
    {
        [Fact]
        public void MissingInputFile_IsReportedInOneLineWithExitCode1()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".las");
            MethodInfo main = Assembly.Load("LasTool").GetType("LasTool.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            TextWriter console = Console.Error;
            StringWriter error = new StringWriter();
            Console.SetError(error);
            int code;
            try { code = (int)main.Invoke(null, new object[] { new[] { missing } }); }
            finally { Console.SetError(console); }

            Assert.Equal(1, code);
            Assert.Equal("Cannot read " + missing + ": The file does not exist: " + missing + Environment.NewLine, error.ToString());
        }
    }
}
