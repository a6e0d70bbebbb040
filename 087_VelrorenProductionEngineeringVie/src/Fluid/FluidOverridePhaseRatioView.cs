namespace Velroren.Production.Engineering.Views.Fluid
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// FluidOverridePhaseRatioView Interaction class.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class FluidOverridePhaseRatioView : UserControl
    {
        /// <summary>
        /// Dependency property for FluidOverridePhaseRatioView.IsReadOnly.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register(
                "IsReadOnly",
                typeof(bool),
                typeof(FluidOverridePhaseRatioView));

        /// <summary>
        /// Initializes a new instance of the FluidOverridePhaseRatioView class.
        /// </summary>
        public FluidOverridePhaseRatioView()
        {
            // Loads the XAML-defined content of the control. It must run before any named part is
            // used.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets whether the UserControl is readonly.
        /// </summary>
        public bool IsReadOnly
        {
            // The property is registered without metadata, so it defaults to false (editable)
            // until it is set or bound.
            get
            {
                return (bool)this.GetValue(IsReadOnlyProperty);
            }

            set
            {
                this.SetValue(IsReadOnlyProperty, value);
            }
        }
    }
}
