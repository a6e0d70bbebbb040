/*
 * Code-behind for a user control that exposes a flow correlation sequence and a header text as
 * dependency properties for binding from XAML. When its table loads, row virtualization is turned
 * off and the header text is applied to the first column.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    [ExcludeFromCodeCoverage]
    public partial class FlowCorrelationsTableSelectorView : UserControl
    {
        #region construction

        public FlowCorrelationsTableSelectorView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Dependency Properties
        /// <summary>
        /// No default metadata is given, so the value is null until it is bound or set.
        /// </summary>
        public static readonly DependencyProperty CorrelationSourceProperty = DependencyProperty.Register("CorrelationSource", typeof(IEnumerable<ModelCalibrationFlowCorrelation>), typeof(FlowCorrelationsTableSelectorView));
        public IEnumerable<ModelCalibrationFlowCorrelation> CorrelationSource
        {
            get
            { 
                return (IEnumerable<ModelCalibrationFlowCorrelation>)GetValue(CorrelationSourceProperty); 
            }
            set
            {
                SetValue(CorrelationSourceProperty, value);
            }
        }

        public static readonly DependencyProperty CorrelationHeaderProperty = DependencyProperty.Register("CorrelationHeader", typeof(string), typeof(FlowCorrelationsTableSelectorView));

        public string CorrelationHeader
        {
            get
            {
                return (string)GetValue(CorrelationHeaderProperty);
            }
            set 
            { 
                SetValue(CorrelationHeaderProperty, value);
            }
        }
        #endregion

        #region Event Handlers
        private void FlowCorrelationTable_OnLoaded(object sender, RoutedEventArgs e)
        {
            // With virtualization off, the table builds a container for every row rather than only
            // the visible ones.
            this.flowCorrelationTalbeSelector.EnableRowVirtualization = false;
            // The header is copied once at load, so a later change to CorrelationHeader does not
            // reach the column. The table needs at least one column, or indexing throws.
            this.flowCorrelationTalbeSelector.Columns[0].Header = CorrelationHeader;
        }
        #endregion
    }
}
