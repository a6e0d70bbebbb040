using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.PrintManager.ViewModels;
using Xunit;

namespace Velroren.Production.Ofm.PrintManager.Tests
{
    /// <summary>
    /// Choosing what to print: the analysis tree built from the application's analysis nodes, the
    /// navigation categories and the status log of a batch.
    /// </summary>
    public class PrintManagerTests
    {
        private static AnalysisNode Node(string path, string guid)
        {
            return new AnalysisNode(path.Split('\\').Last(), path, guid == "Analysis" ? "Dashboard" : "Line Chart", guid);
        }

        private static List<IAnalysisTreeNode> Tree(AnalysisTreeViewModel viewModel)
        {
            viewModel.SetNodes(new List<AnalysisNode>
            {
                Node(@"Wells\Rates\Oil", "ChildAnalysis"),
                Node(@"Wells", "Analysis"),
                Node(@"Wells\Rates", "Analysis"),
                Node(@"Wells\Rates\Gas", "ChildAnalysis"),
                Node(@"Maps", "Analysis"),
                Node(@"Single", "Analysis"),
                Node(@"Single\Only", "ChildAnalysis"),
            });
            return viewModel.AnalysisTreeNodes;
        }

        [Fact]
        public void Builds_the_tree_of_printable_analyses_with_a_dashboard_before_several_views()
        {
            var roots = Tree(new AnalysisTreeViewModel());

            // "Maps" has nothing printable and is dropped; the rest are sorted by path.
            Assert.Equal(new[] { "Single", "Wells" }, roots.Select(n => n.NodeCaption));
            var rates = roots[1].ChildNodes.Single();
            Assert.Equal("Rates", rates.NodeCaption);
            Assert.Equal(new[] { "Dashboard - Rates", "Gas", "Oil" }, rates.ChildNodes.Select(n => n.NodeCaption));
            Assert.Equal(@"Wells\Rates", rates.ChildNodes[0].AnalysisNode.Path);
            Assert.Equal(3, roots[1].Printables);
            // One view only: no dashboard node.
            Assert.Equal(new[] { "Only" }, roots[0].ChildNodes.Select(n => n.NodeCaption));
            Assert.True(roots[1].IsExpanded);
            Assert.False(rates.ChildNodes[1].IsExpanded);
        }

        [Fact]
        public void Hands_on_only_the_selected_printable_nodes_and_clears_them()
        {
            var viewModel = new AnalysisTreeViewModel();
            var roots = Tree(viewModel);
            var rates = roots[1].ChildNodes.Single();
            rates.IsSelected = true;
            rates.ChildNodes[0].IsSelected = true;
            rates.ChildNodes[2].IsSelected = true;

            Assert.Equal(new[] { @"Wells\Rates", @"Wells\Rates\Oil" }, viewModel.GetSelectedAnalysisNodes().Select(n => n.Path));
            viewModel.ClearSelectedNodes();
            Assert.Empty(viewModel.GetSelectedAnalysisNodes());
            Assert.False(rates.IsSelected);
        }

        [Fact]
        public void Offers_the_current_entity_first_then_the_categories_in_order()
        {
            var viewModel = new PrintManagerViewModel();
            viewModel.SetNavigationCategories(new List<string> { "Wellbore", "Pattern: North", "Current", "Area" });

            Assert.Equal(new[] { "Current", "Area", "Pattern: North", "Wellbore" }, viewModel.NavigationCategories);
            Assert.Equal("Current", viewModel.SelectedNavigationCategory);
            viewModel.SetNavigationCategories(new List<string>(), "Area");
            Assert.Equal("Current", viewModel.SelectedNavigationCategory);
        }

        [Fact]
        public void Stamps_each_status_line_and_continues_a_line_on_request()
        {
            var status = new PrintStatusViewModel();
            status.Append("Task {0} - Succeeded", 1);
            status.Append(false, " - {0}", "no data");
            status.Append("Batch ended");

            var lines = status.PrintStatus.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
            Assert.Equal(2, lines.Length);
            Assert.EndsWith(": Task 1 - Succeeded - no data", lines[0]);
            Assert.EndsWith(": Batch ended", lines[1]);
            status.Clear();
            Assert.Equal(string.Empty, status.PrintStatus);
        }
    }
}
