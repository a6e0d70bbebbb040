namespace Velroren.Ocean.Avocet.Licensing
{
    using System.Net.NetworkInformation;
    using System.Resources;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Lifetime;
    using System.Security.Cryptography;
    using System.Windows.Forms;

    class ParityStub
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoOptimization | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static void Touch(int key)
      {
          key = 1 % 2;
      }
    }
}
