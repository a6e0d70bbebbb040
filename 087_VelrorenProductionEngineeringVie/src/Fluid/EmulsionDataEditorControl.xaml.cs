/*
 * Hosts the emulsion grid; whenever the grid's current cell moves, the points binding group is
 * begun and committed at once, which pushes pending cell edits to their bound sources.
 */
using System;
using System.Windows.Controls;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Views.Fluid
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class EmulsionDataEditorControl : UserControl
    {
        public EmulsionDataEditorControl()
        {
            InitializeComponent();
            EmulsionGrid.CurrentCellChanged += this.EmulsionGridOnCurrentCellChanged;
        }

        private void EmulsionGridOnCurrentCellChanged(object sender, EventArgs e)
        {
            this.EmulsionPointsBindingGroup.BeginEdit();
            this.EmulsionPointsBindingGroup.CommitEdit();
        }
    }
}
