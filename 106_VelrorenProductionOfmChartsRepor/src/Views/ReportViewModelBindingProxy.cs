namespace Velroren.Production.Ofm.Charts.Report.Views
{
    using System.Windows;
    using Velroren.Production.Ofm.Charts.Report.ViewModel;

    /// <summary>
    /// Link the dependency properties to the list of methods
    /// </summary>
    public class ReportViewModelBindingProxy : Freezable
    {
        /// <summary>
        /// Defines the underlying  the ReportViewModel
        /// </summary>
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(ReportViewModel), typeof(ReportViewModelBindingProxy));

        /// <summary>
        /// Data property that is exposed to the XAML code
        /// </summary>
        public ReportViewModel Data
        {
            get => GetValue(DataProperty) as ReportViewModel;
            set => SetValue(DataProperty, value);
        }

        /// <summary>
        /// Create an instance of the proxy
        /// </summary>
        /// <returns></returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable needs this to create clones; returning a new instance of this exact type
            // keeps copies working.
            return new ReportViewModelBindingProxy();
        }
    }
}
