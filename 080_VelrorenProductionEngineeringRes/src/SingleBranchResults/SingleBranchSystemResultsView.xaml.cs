/*
 * Re-applies the row filters of the node and branch result grids whenever either grid becomes
 * visible, using handlers the constructor attaches to each grid's IsVisibleChanged event once
 * InitializeComponent has created the grids.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Results.SingleBranchResults;

[ExcludeFromCodeCoverage]
public partial class SingleBranchSystemResultsView
{
    public SingleBranchSystemResultsView()
    {
        InitializeComponent();
        this.NodeGrid.IsVisibleChanged += this.NodeGridOnIsVisibleChanged;
        this.BranchGrid.IsVisibleChanged += this.BranchGridOnIsVisibleChanged;
    }

    private void BranchGridOnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        // The event also fires when the grid is hidden, so filtering only runs when the grid's own
        // Visibility is Visible and it already has columns.
        if (this.BranchGrid.Visibility == Visibility.Visible && this.BranchGrid.Columns.Count > 0)
        {
            this.BranchGrid.ApplyFilters();
        }
    }

    private void NodeGridOnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {   
        if (this.NodeGrid.Visibility == Visibility.Visible && this.NodeGrid.Columns.Count > 0)
        {
            this.NodeGrid.ApplyFilters();
        }
    }
}
