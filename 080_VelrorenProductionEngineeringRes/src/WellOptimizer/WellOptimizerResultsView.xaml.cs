/*
 * A WPF user control whose code-behind does nothing beyond loading its XAML-defined layout when it
 * is constructed.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
    [SuppressMessage("ReSharper disable", "InconsistentNaming")]
    [SuppressMessage("ReSharper disable", "SwitchStatementMissingSomeCases")]
    [SuppressMessage("ReSharper disable", "UnusedMember.Local")]
    [SuppressMessage("ReSharper disable", "UnusedMember.Global")]
    [ExcludeFromCodeCoverage]
    public partial class WellOptimizerResultsView : UserControl
    {
        #region Constructor

        public WellOptimizerResultsView()
        {
            // InitializeComponent is generated from the XAML and builds the control's visual tree;
            // without this call the control would show nothing.
            InitializeComponent();
        }

        #endregion
    }
}
