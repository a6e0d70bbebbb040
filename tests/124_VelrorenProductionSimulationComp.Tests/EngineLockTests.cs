using System;
using System.Reflection;
using System.Threading;
using Xunit;

namespace Velroren.Production.Simulation.Components.Tests
{
    // The engine lock that every engine call of 124 takes (PSEngine, internal): an error the engine
    // reports to its callback under the lock, and a fluid's Dispose, which resets the engine's
    // fluid.
    public class EngineLockTests
    {
        private static readonly Assembly Components = typeof(CompletionUtils).Assembly;
        private static readonly Type Engine = Components.GetType("Velroren.Production.Simulation.Components.PSEngine");

        private static void Call(string method, params object[] args)
        {
            try
            {
                Engine.GetMethod(method).Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        [Fact]
        public void CriticalEngineError_IsThrownOnUnlockEvenAfterANestedLock()
        {
            object outer = new object(), inner = new object();
            Call("LockEngine", outer);
            try
            {
                // As the engine calls back: message 1, critical (5), one line of 4 characters.
                Call("DefaultErrorCallback", "ENGINE", 6, 1, 5, 5, 1, "boom", 4, 1, 0, 0);
                Call("LockEngine", inner);
                var thrown = Record.Exception(() => Call("UnlockEngine", inner));

                Assert.Equal("PSSimulationException", thrown?.GetType().Name);
            }
            finally
            {
                Call("UnlockEngine", outer);
            }
        }

        [Fact]
        public void FluidDispose_WaitsForTheEngineLockHeldByAnotherThread()
        {
            var fluid = (IDisposable)Components.GetType("Velroren.Production.Simulation.Components.BlackOilPSFluid")
                .GetMethod("GenerateEngineBlackOil").Invoke(null, new object[] { null, null });
            var owner = new object();
            Exception failed = null;
            var disposer = new Thread(() => failed = Record.Exception(fluid.Dispose));
            Call("LockEngine", owner);
            try
            {
                disposer.Start();

                Assert.False(disposer.Join(300));
            }
            finally
            {
                Call("UnlockEngine", owner);
            }

            Assert.True(disposer.Join(10000));
            Assert.Null(failed);
        }
    }
}
