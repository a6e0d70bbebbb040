using System;
using System.Threading;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// Used for functions that should be computed in an STA thread
    /// </summary>
    class STAThreadUtility
    {
        /// <summary>
        /// Run code in an STA thread
        /// </summary>
        public static T RunInStaThread<T>(Func<T> func)
        {
            // The lambda writes retVal on the worker thread; Join makes that write visible before
            // the return.
            T retVal = default(T);
            Thread thread = new Thread(() => retVal = func());
            // The apartment state must be set before Start, which is why this order is fixed.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Blocks the calling thread until func finishes, so the call is synchronous.
            thread.Join();
            return retVal;
        }
    }
}
