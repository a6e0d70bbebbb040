using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using OFMCalcEngine;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Xunit;

namespace Velroren.Production.Ofm.Linguacode.Tests
{
    /// <summary>
    /// Plays the native host: starts the engine (which creates the platform), gives it the API task
    /// queue that the UI thread drains, and opens workspaces from tables.
    /// </summary>
    internal static class Host
    {
        internal static readonly OfmTaskQueue Queue = new OfmTaskQueue();

        static Host()
        {
            CPluginManager.Instance().SetApiTaskQueue(Queue);
            CPluginManager.Instance().Initialize();
        }

        internal static Workspace Open(EngineWorkspace tables)
        {
            Platform.Singleton.SetCurrentThread();
            CPluginManager.Instance().OpenWorkspace(tables);
            return CPluginManager.Instance().CurrentWorkspace;
        }

        internal static EngineWorkspace Tables()
        {
            var tables = new EngineWorkspace { Path = "/data/field.ofm", Filter = new[] { "A1", "B1" } };
            tables.Completions.Add(Completion("A1", "W1", "North"));
            tables.Completions.Add(Completion("A2", "W1", "South"));
            tables.Completions.Add(Completion("B1", "W2", "North"));
            tables.Variables.Add(new EngineVariable { Name = "Oil", Type = VariableType.Input });
            tables.Variables.Add(new EngineVariable { Name = "Cum", Type = VariableType.Calculated, Equation = "@CumSum(Oil)" });
            return tables;
        }

        private static EngineCompletion Completion(string name, string wellbore, string field)
        {
            var completion = new EngineCompletion { Name = name, Alias = name.ToLower(), Wellbore = wellbore, X = 100, Y = 200 };
            completion.CategoryValues["Field"] = field;
            return completion;
        }

        /// <summary>
        /// Runs the call on a worker thread while this thread drains the queue, as the UI thread does.
        /// </summary>
        internal static T FromWorker<T>(Func<T> call)
        {
            var worker = Task.Run(call);
            while (!worker.IsCompleted)
            {
                Queue.WaitHandle.WaitOne(20);
                Queue.Run();
            }
            return worker.GetAwaiter().GetResult();
        }
    }

    public class PlatformTests
    {
        [Fact]
        public void Opened_workspace_shows_the_engine_tables_and_is_unloaded_on_close()
        {
            var workspace = Host.Open(Host.Tables());

            Assert.Same(workspace, CPluginManager.Instance().OfmApplication.CurrentWorkspace);
            Assert.Equal("/data/field.ofm", workspace.WorkspacePath);
            Assert.Equal(new[] { "A1", "A2", "B1" }, workspace.Completions.Select(c => c.Name));
            Assert.Equal(new[] { "Field" }, workspace.Categories.Select(c => c.Name));
            Assert.Equal(new[] { "A1", "B1" }, workspace.CurrentFilter.Completions.Select(c => c.Name).OrderBy(n => n));
            Assert.Equal(new[] { "A1", "B1" }, workspace.Categories["Field"]["North"].GetEntity().Completions.Select(c => c.Name).OrderBy(n => n));
            Assert.Equal("W1", workspace.Completions["A2"].Wellbore.Name);
            Assert.Equal("South", workspace.Completions["A2"].CategoryValues["Field"].Name);

            CPluginManager.Instance().CloseWorkspace();

            Assert.Null(CPluginManager.Instance().CurrentWorkspace);
            Assert.Throws<WorkspaceUnloadedException>(() => workspace.Completions);
        }

        [Fact]
        public void Reopening_gives_a_new_workspace_whose_items_replace_the_old_ones()
        {
            var first = Host.Open(Host.Tables());
            var tables = Host.Tables();
            tables.Completions.RemoveAt(0);
            var second = Host.Open(tables);

            Assert.NotSame(first, second);
            Assert.Throws<WorkspaceUnloadedException>(() => first.Variables);
            Assert.Equal(new[] { "A2", "B1" }, second.Completions.Select(c => c.Name));
        }

        [Fact]
        public void Calls_from_other_threads_run_on_the_ui_thread_through_the_task_queue()
        {
            var workspace = Host.Open(Host.Tables());

            Assert.Equal(2, Host.FromWorker(() => workspace.Variables.Count));
            Assert.Equal("@CumSum(Oil)", Host.FromWorker(() => workspace.Variables["Cum"].Equation));

            // The engine's failure reaches the worker as itself, not wrapped by the queued task.
            var oil = workspace.Variables["Oil"];
            var entity = workspace.Completions["A1"].GetEntity();
            Assert.Throws<NotSupportedException>(() => Host.FromWorker(() => workspace.ResultsServices.EvaluateVariable(entity, oil)));
        }

        [Fact]
        public void Api_region_is_the_engines_current_status_until_disposed()
        {
            Host.Open(Host.Tables());
            var manager = CPluginManager.Instance();
            var api = Platform.Singleton.ApiStatus;
            var before = manager.GetSourcedObject();

            using (var region = api.EnterNestedRegion("Import"))
            {
                region.SignalError("Row {0} is bad", 3);
                Assert.Same(region, manager.GetSourcedObject());

                var entry = ((IStatusReaderSource)region).GetSourcedObject().Children.First(e => e.Message == "Import");
                Assert.Equal(StatusEntryKind.NestedRegion, entry.Kind);
                Assert.Equal("Row 3 is bad", entry.Children.Single().Message);
            }

            Assert.Same(before, manager.GetSourcedObject());
        }

        [Fact]
        public void Annotation_added_is_stored_in_the_engine_table_and_read_back_changed_after_an_update()
        {
            var workspace = Host.Open(Host.Tables());
            var annotations = workspace.AnnotationServices;
            var start = new DateTime(2020, 3, 1);

            Assert.Empty(workspace.Annotations);
            Assert.False(annotations.IsAnnotationReadOnly());
            int id = annotations.AddAnnotation("A1", "Completion", "Workover", "High", "Open", "Pump replaced", "", "Pump", null, null, "", "ofm", start, start.AddDays(2));
            var added = annotations.GetAnnotation(id);
            Assert.Equal(new[] { id }, workspace.Annotations.Select(a => a.AnnotationId));
            Assert.Equal(new object[] { "A1", "Completion", "Pump replaced", start }, new object[] { added.EntityName, added.EntityCategory, added.Comments, added.StartDate });

            Assert.Equal(id, annotations.UpdateAnnotation(added, "A1", "Completion", "Workover", "High", "Closed", "Pump replaced twice", "", "Pump", null, null, "", "ofm", start, start.AddDays(5)));
            var changed = annotations.GetAnnotation(id);
            Assert.Equal("Pump replaced twice", changed.Comments);
            Assert.Equal(start.AddDays(5), changed.EndDate);
            Assert.Equal(new[] { id }, annotations.GetAnnotations(DateTime.MinValue, DateTime.MaxValue, new[] { "Completion" }).Select(a => a.AnnotationId));
            Assert.Empty(annotations.GetAnnotations(start.AddDays(6), DateTime.MaxValue, new[] { "Completion" }));
        }
    }

    public class OfmTaskQueueTests
    {
        [Fact]
        public void Run_drains_in_order_including_tasks_queued_while_running()
        {
            var queue = new OfmTaskQueue();
            var ran = new List<int>();
            queue.EnqueueTask(new Task(() => { ran.Add(1); queue.EnqueueTask(new Task(() => ran.Add(3))); }));
            queue.EnqueueTask(new Task(() => ran.Add(2)));

            Assert.True(queue.WaitHandle.WaitOne(0));
            queue.Run();

            Assert.Equal(new[] { 1, 2, 3 }, ran);
            Assert.Throws<ArgumentNullException>(() => queue.EnqueueTask(null));
        }
    }
}
