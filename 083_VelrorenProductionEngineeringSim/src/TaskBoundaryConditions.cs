/*
 * Defines a WPF user control whose only added state is a bindable boolean, IsFlowRateReadOnly,
 * which defaults to false; the partial class joins its generated markup code through
 * InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation
{
    [ExcludeFromCodeCoverage]
    public partial class TaskBoundaryConditions : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// Registered with this control as owner, so markup, styles or bindings can set it; an
        /// instance where nothing sets it reads false.
        /// </summary>
        public static readonly DependencyProperty IsFlowRateReadOnlyProperty =
            DependencyProperty.Register( "IsFlowRateReadOnly", typeof( bool ), typeof( TaskBoundaryConditions ), new PropertyMetadata( false ) );

        #endregion // Dependency properties

        public TaskBoundaryConditions()
        {
            InitializeComponent();
        }

        #region Properties

        public bool IsFlowRateReadOnly
        {
            get 
            {
                // The getter reads from the property system rather than from a field, so it
                // returns whatever a binding or style has applied.
                return (bool)GetValue( IsFlowRateReadOnlyProperty ); 
            }
            set
            {
                SetValue( IsFlowRateReadOnlyProperty, value );
            }
        }

        #endregion Properties
    }
}
