using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Velroren.Ocean.Avocet.Licensing
{
  class FaultStub
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoOptimization | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Raise(int key)
    {
        int divisor = 0;
        key = -1 % divisor;
    }
  }
}
