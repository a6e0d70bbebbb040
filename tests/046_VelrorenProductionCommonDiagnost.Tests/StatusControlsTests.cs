using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.Ui.WinForms;
using Xunit;

namespace Velroren.Production.Common.Diagnostics.Ui.WinForms.Tests
{
    public class StatusControlsTests
    {
        static IStatus Record()
        {
            var status = Status.New();
            status.SignalMessage("start");
            using (var files = status.EnterNestedRegion("files"))
            {
                files.SignalWarning("slow");
            }
            using (var check = status.EnterIsolatedRegion("check"))
            {
                check.SignalError("failed");
            }
            return status;
        }

        static StatusTreeNode[] Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<StatusTreeNode>().ToArray();
        }

        [Fact]
        public void StatusTree_ShowsTheRecordedTree()
        {
            using (var tree = new StatusTreeControl())
            {
                tree.LoadStatus(StatusReader.Realize(Record()).Children);

                var top = Nodes(tree.Nodes);
                Assert.Equal(new[] { "start", "files", "check" }, top.Select(n => n.Text));
                Assert.Equal("slow", Nodes(top[1].Nodes).Single().Text);
                Assert.True(top[1].HasWarnings && !top[1].HasErrors && !top[1].IsIsolated);

                var failed = Nodes(top[2].Nodes).Single();
                Assert.True(top[2].HasErrors && top[2].IsIsolated && failed.IsIsolated);
                Assert.Equal(StatusTreeControl.CalculateImageIndex(false, StatusEntryKind.Error, true, false, true), failed.ImageIndex);
            }
        }

        [Fact]
        public void StatusTree_FilterPredicate_HidesNodesAtEveryLevel()
        {
            using (var tree = new StatusTreeControl())
            {
                tree.LoadStatus(StatusReader.Realize(Record()).Children);
                tree.FilterPredicate = n => n.Kind != StatusEntryKind.Warning && n.Kind != StatusEntryKind.Message;
                tree.ApplyOptions();

                var top = Nodes(tree.Nodes);
                Assert.Equal(new[] { "files", "check" }, top.Select(n => n.Text));
                Assert.Empty(top[0].Nodes);
                Assert.Single(top[1].Nodes);
                Assert.Equal(0, top[0].GetVisibleNodeCount(tree));
            }
        }

        [Fact]
        public void CalculateImageIndex_FoldersShiftByFlagsAndIsolation_LeavesOnlyByIsolation()
        {
            var closed = StatusTreeControl.CalculateImageIndex(false, StatusEntryKind.Folder, false, false, false);
            var open = StatusTreeControl.CalculateImageIndex(true, StatusEntryKind.Folder, false, false, false);

            Assert.Equal(open + 2 + 4, StatusTreeControl.CalculateImageIndex(true, StatusEntryKind.IsolatedFolder, true, false, false));
            Assert.Equal(closed + 3, StatusTreeControl.CalculateImageIndex(false, StatusEntryKind.Folder, true, true, false));
            var warning = StatusTreeControl.CalculateImageIndex(false, StatusEntryKind.Warning, false, false, false);
            Assert.Equal(warning, StatusTreeControl.CalculateImageIndex(false, StatusEntryKind.Warning, true, true, false));
            Assert.Equal(warning + 4, StatusTreeControl.CalculateImageIndex(false, StatusEntryKind.Warning, false, false, true));
        }

        [Fact]
        public void StatusData_ListsTheEntry_WithFlagsOnlyForFlaggedEntries()
        {
            using (var list = new StatusDataControl())
            {
                var entry = new StatusData { Kind = StatusEntryKind.Error, Message = new string('m', 300), AdditionalProperties = new[] { new KeyValuePair<string, string>("file", "a.csv") } };
                list.LoadStatus(entry);

                var rows = list.Items.Cast<ListViewItem>().ToArray();
                Assert.Equal(new[] { "Kind", "Timestamp", "Classification", "Message", "Description", "file" }, rows.Select(r => r.Text));
                Assert.Equal(new string('m', 256) + "...", rows[3].SubItems[1].Text);
                Assert.Equal(new string('m', 300), rows[3].ToolTipText);
                Assert.Equal("(null)", rows[4].SubItems[1].Text);

                list.LoadStatus(new StatusReader.TestingImplementation { Kind = StatusEntryKind.Warning });
                Assert.Equal(new[] { "Kind", "Has errors", "Has warnings" }, list.Items.Cast<ListViewItem>().Take(3).Select(r => r.Text));
                Assert.Equal("True", list.Items[2].SubItems[1].Text);
            }
        }
    }
}
