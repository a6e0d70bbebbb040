using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Moq;
using Xunit;

namespace Velroren.Production.Engineering.Model.Infrastructure.Tests
{
    public class BasicsTests
    {
        [Fact]
        public void ObserverMayLeaveWhileBeingNotified()
        {
            var wells = new CollectionSubject<string>();
            var seen = new List<string>();
            IDisposable takeOne = null;
            takeOne = wells.Subscribe(Observer.Create<ICollectionEvent<string>>(e => takeOne.Dispose()));
            wells.Subscribe(Observer.Create<ICollectionEvent<string>>(e => seen.Add(((ICollectionAddEvent<string>)e).Item)));

            wells.Add("W1");
            wells.Add("W2");

            Assert.Equal(new[] { "W1", "W2" }, seen);
        }

        [Fact]
        public async Task CancelledRunWaitsForTheTasksItStarted()
        {
            var started = new TaskCompletionSource<bool>();
            var gate = new TaskCompletionSource<bool>();
            bool finished = false;
            var cancel = new CancellationTokenSource();
            var factories = new List<Func<Task>>
            {
                async () => { started.SetResult(true); await gate.Task; finished = true; },
                () => Task.CompletedTask,
            };

            Task run = ConcurrentTaskExtensions.RunConcurrentTasksAsync(factories, 1, cancel.Token);
            await started.Task;
            cancel.Cancel();
            await Task.WhenAny(run, Task.Delay(500));
            Assert.False(run.IsCompleted);

            gate.SetResult(true);
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => run);
            Assert.True(finished);
        }

        [Fact]
        public void CreatedFieldsStayReadableAfterAnotherFieldIsSet()
        {
            var state = new TransactionState(null);
            var well = Mock.Of<IDictionaryObject>();
            state.AddNewObject(well, new HybridDictionary { { "Name", "W1" }, { "Depth", 10.5 } });
            state.SetFieldValue(well, "Depth", 12.0);

            bool found = false;
            Assert.Equal("W1", state.GetFieldValue(well, "Name", ref found));
            Assert.True(found);
            Assert.Equal(12.0, state.GetFieldValue(well, "Depth", ref found));
        }

        [Fact]
        public void ProfileParameterIsWrittenUnderItsEngineSlot()
        {
            var profile = new UserProfileEntryPoint { Name = "Profile", Plugin = new Plugin() };
            profile.Parameters.Add(new Parameter { Name = "skin", DisplayName = "Skin factor", DefaultValue = 0.0, Value = 2.5 });
            profile.Parameters.Add(new Parameter { Name = "zones", DisplayName = "Number of zones", DefaultValue = 1, Value = 3 });

            Assert.Equal("USERPROFILE\tpsname = 'p1'  RA = 2.5  IA = 3 ", profile.GenerateUserProfileOptionInputLines("P1"));
        }
    }
}
