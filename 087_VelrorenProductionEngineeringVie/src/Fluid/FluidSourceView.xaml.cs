using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    ///   This is the fluid source context view.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class FluidSourceView : UserControl
    {
        /// <summary>
        ///   Data to possibly contribute with dynamically into the GUI, e.g. results specific for some fluid context.
        /// </summary>
        public static readonly DependencyProperty CustomOverrideContentProperty = DependencyProperty.Register(
            nameof(CustomOverrideContent),
            typeof(object),
            typeof(FluidSourceView));

        /// <summary>
        /// Registered without metadata, so the default is false and the fluid settings stay
        /// editable unless the host sets this.
        /// </summary>
        public static readonly DependencyProperty IsFluidReadOnlyProperty =
            DependencyProperty.Register(nameof(IsFluidReadOnly), typeof(bool), typeof(FluidSourceView));

        public FluidSourceView()
        {
            InitializeComponent();
        }

        /// <summary>
        ///   Data to possibly contribute with dynamically into the GUI, e.g. results specific for some fluid context.
        /// </summary>
        public object CustomOverrideContent
        {
            get => GetValue(CustomOverrideContentProperty);
            // Keep this wrapper to SetValue only, since bindings and XAML set the value directly
            // and skip any extra logic here.
            set => SetValue(CustomOverrideContentProperty, value);
        }

        public bool IsFluidReadOnly
        {
            // The cast never sees null, because the registered default for this property is false.
            get => (bool) GetValue(IsFluidReadOnlyProperty);
            set => SetValue(IsFluidReadOnlyProperty, value);
        }
    }
}
