using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.UI.Infrastructure;
using Xunit;

namespace Velroren.Production.Engineering.UI.Tests
{
    public class DialogServiceTests
    {
        private sealed class QueueingInvokeService : IInvokeMethodService
        {
            public readonly List<Action> Queued = new List<Action>();

            public void BeginInvoke(Action method, PipesimDispatcherPriority priority) => Queued.Add(method);
        }

        [Fact]
        public void A_message_asked_for_before_the_invoke_service_is_registered_does_not_block_later_ones()
        {
            var dialogs = new DialogService();
            dialogs.Info("Start", "Nothing can show this yet");

            var invokeService = new QueueingInvokeService();
            ServiceDirectory.AddService(typeof(IInvokeMethodService), invokeService);
            try
            {
                dialogs.ErrorThreadSafe("Run", "Shown once the service is there");

                Assert.Single(invokeService.Queued);
            }
            finally
            {
                ServiceDirectory.RemoveService(typeof(IInvokeMethodService));
            }
        }
    }
}
