/*
 * Plug-in analysis, limited to one instance per workspace, that hosts the print manager control
 * and links it to the host application. CreateView builds the control and points its view model
 * back at this analysis. Initialize dereferences View, so it depends on CreateView having run
 * first, and it fills the tree with the UI driver's analysis nodes and the list of navigation
 * categories. The view model then calls back to collect the entities to print and to print or
 * close analysis nodes through UiDriver.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.PrintManager.Extensions;
using Velroren.Production.Ofm.PrintManager.Views;
using Velroren.Production.Common.Diagnostics;

using Velroren.Production.Ofm.Common.Interfaces;


namespace Velroren.Production.Ofm.PrintManager
{
    [OfmAnalysis("Print Manager", "Allow batch printing of OFM Analysis views", "", "",
        "Velroren.Production.Ofm.PrintManager.Properties.Resources/print-manager", "Velroren.Production.Ofm.PrintManager.Properties.Resources/print-manager",
        AnalysisInstances.OnePerWorkspace
        )]
    public class PrintManagerAnalysis : Analysis<PrintManagerAnalysis>, INotifyPropertyChanged
    {
        internal PrintManagerControl View { get; private set; }

        protected override void CreateOfmType(OfmTypeBuilder<PrintManagerAnalysis> typeBuilder)
        {
        }

        protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
        {
            // View is assigned only here, and Initialize and GetEntitiesToPrint both read it.
            View = new PrintManagerControl();
            View.ViewModel.Analysis = this;
            return viewHandleBuilder.SetUIElementHandle(View);
        }

        protected override void Initialize(IStatus status)
        {
            var nodes = this.UiDriver.AnalysisNodes().ToList();
            View.analysisTreeControl.ViewModel.SetNodes(nodes);

            var categories = GetCategories();
            View.ViewModel.SetNavigationCategories(categories);
        }


        #region not sure

        protected override void HandleCurrentEntityChanged(IStatus status)
        {
        }

        protected override void HandleCurrentFilterChanged(IStatus status)
        {
        }

        protected override void HandleCurrentCategoryChanged(IStatus status)
        {
        }
        #endregion

        #region Navigation - generates entity list for printing

        /// <summary>
        /// "Current" gives the workspace's current entity, or an empty sequence when there is none.
        /// Any other category first switches the UI driver's navigation category, which changes the
        /// host's navigation as a side effect, and then returns the navigable entities.
        /// </summary>
        internal IEnumerable<Entity> GetEntitiesToPrint()
        {
            var navigationCategory = View.ViewModel.SelectedNavigationCategory;

            IEnumerable<Entity> result = new Entity[] { };
            if (navigationCategory == "Current")
            {
                if (this.Workspace.CurrentEntity != null)
                {
                    result = new Entity[] { this.Workspace.CurrentEntity };
                }
            }
            else
            {
                this.UiDriver.SetNavigationCategory(navigationCategory);
                result = this.Workspace.EntityServices.NavigableEntities();
            }

            return result;
        }

        #endregion

        #region Analysis Node - visualisation path to print

        internal void PrintAnalysisNode(string analysisNodePath, Entity entity)
        {
            UiDriver.AnalysisNodePrint(analysisNodePath, entity);
        }

        /// <summary>
        /// A null node is ignored. A node whose NodeGuid is "ChildAnalysis" is closed through its
        /// parent path instead.
        /// </summary>
        internal void CloseAnalysisNode(AnalysisNode analysisNode)
        {
            if (analysisNode == null)
            {
                return;
            }

            var path = analysisNode.Path;

            // child nodes are not closeable, must close the parent
            if (analysisNode.NodeGuid == "ChildAnalysis")
            {
                path = analysisNode.GetParentPath();
            }

            UiDriver.AnalysisNodeClose(path);
        }

        #endregion

        #region Navigation - available navigation categories

        /// <summary>
        /// Returns four fixed names, then one "Pattern: "-prefixed entry per pattern set (a set
        /// named North gives "Pattern: North"), then the workspace category names. With no
        /// workspace the list is empty. The "Current" entry matches the check in
        /// GetEntitiesToPrint.
        /// </summary>
        private List<string> GetCategories()
        {
            var categories = new List<string>();
            if (Workspace == null)
            {
                return categories;
            }

            categories.Add("Completion");
            categories.Add("Wellbore");
            categories.Add("FilterArchive");
            categories.Add("Current");
            categories.AddRange(Workspace.PatternSets.Select(patterSet => "Pattern: " + patterSet.Name));
            categories.AddRange(Workspace.Categories.Select(category => category.Name));

            return categories;
        }

        #endregion
    }
}
