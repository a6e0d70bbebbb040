/*
 * View model behind the print manager. It forwards print requests, along with the current
 * Analysis, to the PrintController singleton. It keeps a sorted list of navigation categories and
 * the selected one. It also supplies the delete-pane logic for the command strip it creates in its
 * constructor. The strip's delete command calls back into CanRemoveSelectedDockControl and
 * RemoveSelectedDockControl, and removal raises a synthetic Delete key press on the pane.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.PrintManager.Controllers;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DockManager;
using Infragistics.Windows.DockManager.Events;

namespace Velroren.Production.Ofm.PrintManager.ViewModels
{
    /// <summary>
    /// View model for PrintManager
    /// </summary>
    public class PrintManagerViewModel : ViewModelBase
    {
        #region private members
        private List<string> _navigationCategories;
        private string _selectedNavigationCategory;
        #endregion

        #region public members

        /// <summary>
        /// Print passes this value to the controller as it is, so it should be set before Print is
        /// called.
        /// </summary>
        internal PrintManagerAnalysis Analysis { get; set; }

        public PrintManagerViewModel()
        {
            // The strip is given this instance, and the strip's delete command calls back into it.
            this.CommandStrip = new PrintCommandStripViewModel(this);
        }

        public ICommandStrip CommandStrip { get; set; }

        /// <summary>
        /// Interface to the PrintController
        /// </summary>
        /// <param name="analysisNodes"></param>
        public void Print(List<AnalysisNode> analysisNodes)
        {
            PrintController.Instance.Print(analysisNodes, Analysis);
        }

        public void SetNavigationCategories(List<string> categories, string selectedCategory = null)
        {
            // Current analysis must be first
            var lst = categories.OrderBy(i => i != ObjectNavigationCategories.Current.ToString()).ThenBy(i => i).ToList();
            // Sorting by "is not Current" puts the Current category first, because false sorts
            // before true, and the rest follow alphabetically. For example, ["B", "Current", "A"]
            // becomes ["Current", "A", "B"].
            NavigationCategories = lst;

            if (NavigationCategories.Count > 0)
            {
                // With no category requested, the first entry is selected. A requested category is
                // assigned even if it is not in the list. An empty list leaves the selection
                // unchanged.
                if (selectedCategory == null) selectedCategory = NavigationCategories[0];
                SelectedNavigationCategory = selectedCategory;
            }
        }

        public List<string> NavigationCategories
        {
            get { return _navigationCategories; }
            private set
            {
                _navigationCategories = value;
                OnPropertyChanged("NavigationCategories");
            }
        }

        public string SelectedNavigationCategory
        {
            get { return _selectedNavigationCategory; }
            internal set
            {
                _selectedNavigationCategory = value;
                OnPropertyChanged("SelectedNavigationCategory");
            }
        }

        public void RemoveSelectedDockControl(object parameter)
        {
            var dockControl = parameter as ContentPane;
            if (dockControl == null)
            {
                return;
            }

            // KeyEventArgs needs a presentation source, so a pane that is not connected to one is
            // ignored.
            var presentationSource = PresentationSource.FromVisual(dockControl);
            if (presentationSource == null)
            {
                return;
            }

            // A KeyDown event for Delete with timestamp 0 is raised on the pane, so any Delete-key
            // handling on the pane or its ancestors runs as it would for a real key press.
            var args = new KeyEventArgs(Keyboard.PrimaryDevice,
                presentationSource, 0, Key.Delete) { RoutedEvent = Keyboard.KeyDownEvent };

            dockControl.RaiseEvent(args);
        }

        public bool CanRemoveSelectedDockControl(object parameter)
        {
            // The command is enabled for any ContentPane parameter and disabled for null or any
            // other type.
            return parameter is ContentPane;
        }

        #endregion
    }
}
