using System;
using System.Linq;
using System.Windows.Forms;
using OFMCalcEngine;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.Ui.WinForms;
using Velroren.Production.Ofm.Diagnostics;
using Xunit;

// The message centre is registered with the one plug-in manager of the process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ofm.Tests
{
    /// <summary>
    /// Plays the application at start-up: registers an OfmStatus as the message centre, as
    /// Module1.RegisterStatus does, then records into it as plug-ins and the engine do.
    /// </summary>
    public class OfmStatusTests
    {
        private static OfmStatus RegisterMessageCenter()
        {
            var status = new OfmStatus();
            CPluginManager.Instance().RegisterIStatusImpl(status);
            return status;
        }

        private static OfmStatusReader Reader(OfmStatus status)
        {
            return (OfmStatusReader)status.GetSourcedObject();
        }

        [Fact]
        public void Entries_recorded_in_the_message_center_are_read_back_counted_and_announced()
        {
            var center = RegisterMessageCenter();
            int updates = 0;
            Reader(center).StatusUpdatedEvent += (sender, e) => updates++;

            IStatus status = CPluginManager.Instance().GetMessageCenterStatus();
            status.SignalMessage("Workspace opened");
            using (var import = status.EnterNestedRegion("Import", "wells.csv"))
            {
                import.SignalWarning("Well {0} has no coordinates", "W-07");
                import.SignalError("Rate of {0} is negative", "W-09");
                import.SignalException(new InvalidOperationException("Lost connection"));
            }

            var entries = Reader(center).Children.ToList();
            Assert.Equal(new[] { "Workspace opened", "Import" }, entries.Select(e => e.Message));
            Assert.Equal(new[] { StatusEntryKind.Warning, StatusEntryKind.Error, StatusEntryKind.Exception },
                entries[1].Children.Select(e => e.Kind).ToArray());
            Assert.Equal("Rate of W-09 is negative", entries[1].Children.ElementAt(1).Message);
            Assert.True(center.HasErrors);
            Assert.True(center.HasWarnings);
            Assert.Equal(1, center.TotalErrorCount);
            Assert.Equal(1, center.TotalWarningCount);
            Assert.Equal(1, center.TotalMessageCount);
            Assert.Equal(1, center.TotalExceptionCount);
            Assert.Equal(2, center.TotalExceptionAndMessageCount);
            // Each of the five entries refreshes the status icons, nested ones included.
            Assert.Equal(5, updates);
        }

        [Fact]
        public void Only_regions_give_a_writer_and_their_entries_stay_below_them()
        {
            var center = RegisterMessageCenter();

            Assert.Null(center.AddStatusEntry(StatusEntryKind.Message, DateTime.Now, Guid.Empty, "plain", null, null));
            IStatus isolated = center.AddStatusEntry(StatusEntryKind.IsolatedRegion, DateTime.Now, Guid.Empty, "check", null, null);
            IStatus nested = isolated.AddStatusEntry(StatusEntryKind.NestedRegion, DateTime.Now, Guid.Empty, "step", null, null);
            nested.SignalWarning("late");

            var region = Reader(center).Children.Last();
            Assert.Equal("check", region.Message);
            Assert.Equal("late", region.Children.Single().Children.Single().Message);
            Assert.True(center.HasWarnings);
            Assert.False(center.HasErrors);
            Assert.Equal(1, center.TotalWarningCount);
        }

        [Fact]
        public void Additional_properties_are_copied_when_recorded()
        {
            var center = RegisterMessageCenter();
            var properties = new[] { new System.Collections.Generic.KeyValuePair<string, string>("well", "W-01") }.ToList();

            center.AddStatusEntry(StatusEntryKind.Message, DateTime.Now, Guid.Empty, "m", "d", properties);
            properties.Clear();

            Assert.Equal("W-01", Reader(center).Children.Single().AdditionalProperties.Single().Value);
        }

        [Fact]
        public void Message_center_window_shows_the_entries_and_follows_new_ones()
        {
            var center = RegisterMessageCenter();
            center.SignalMessage("first");
            using (var dialog = new OfmStatusDialog())
            {
                dialog.LoadStatus(center.GetSourcedObject());
                var tree = dialog.Controls.OfType<StatusTreeControl>().Single();
                Assert.Equal(new[] { "first" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

                center.SignalError("second");

                Assert.Equal(2, tree.Nodes.Count);
            }
        }

        [Fact]
        public void Message_center_window_is_shown_again_after_closing_and_fills_on_its_own_thread()
        {
            var center = RegisterMessageCenter();
            using (var dialog = new OfmStatusDialog())
            {
                dialog.LoadStatus(center.GetSourcedObject());
                var tree = dialog.Controls.OfType<StatusTreeControl>().Single();
                dialog.Show();
                dialog.Close();
                Assert.False(dialog.IsDisposed || dialog.Visible);
                dialog.Show();

                int? filledOn = null;
                tree.Invalidated += (sender, e) => filledOn = System.Threading.Thread.CurrentThread.ManagedThreadId;
                System.Threading.Tasks.Task.Run(() => center.SignalMessage("from a worker")).Wait();
                Application.DoEvents();
                Assert.Equal(1, tree.Nodes.Count);
                Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, filledOn);
            }
        }
    }
}
