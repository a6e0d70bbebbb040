using System.IO;
using System.Linq;
using System.Text;
using Velroren.Ocean.Avocet.Licensing;
using Xunit;

namespace Velroren.Ocean.Avocet.Licensing.Tests
{
    public class ProcessTests
    {
        [Fact]
        public void OneTimeCodeIsPerProcessSecretAndWindow()
        {
            byte[] secret = Encoding.ASCII.GetBytes("secret");
            string current, again, previous, next;
            do
            {
                current = ProcessOneTimeCode.Compute(42, secret);
                previous = ProcessOneTimeCode.ComputePrevious(42, secret);
                next = ProcessOneTimeCode.Compute(42, secret, 1);
                again = ProcessOneTimeCode.Compute(42, secret, 0);
            }
            while (current != again); // a 32-second window ended in between

            Assert.Equal(40, current.Length);
            Assert.True(current.All(c => "0123456789ABCDEF".IndexOf(c) >= 0));
            Assert.NotEqual(current, previous);
            Assert.NotEqual(current, next);
            Assert.NotEqual(current, ProcessOneTimeCode.Compute(43, secret, 0));
            Assert.NotEqual(current, ProcessOneTimeCode.Compute(42, Encoding.ASCII.GetBytes("other"), 0));
        }

        [Fact]
        public void ParentProcessIdIsTheStartingProcess()
        {
            string line = File.ReadAllLines("/proc/self/status").First(l => l.StartsWith("PPid:"));

            Assert.Equal(int.Parse(line.Substring(5).Trim()), ProcessUtilities.GetParentProcessId());
        }
    }
}
