using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Velroren.Ocean.Avocet.Licensing
{
  class DummyCall
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoOptimization | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke(int key)
    {
      key = 3 + 2;
    }
  }
}
