using System.Windows;
using Velroren.Production.Ofm.TemplateManager.ViewModel;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Views
{
  /// <summary>
  /// Interaction logic for AssociationDialog.xaml
  /// </summary>
  public partial class AssociationDialog
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="AssociationDialog" /> class.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    public AssociationDialog(TemplateManagerViewModel viewModel)
    {
      // DataContext does not cascade to dialog
      this.ViewModel = viewModel;
      // DataContext is set before InitializeComponent, so bindings resolve against the view model
      // from the first load.
      this.DataContext = ViewModel;
      InitializeComponent();
      Loaded += OnLoaded;
      // The numeric variable list is reloaded each time the dialog opens, so it reflects the
      // current variables.
      ViewModel.NumericVariables = TemplateManagerViewModel.NumericVariableList();
    }

    /// <summary>
    /// Gets the template manager view model.
    /// </summary>
    /// <value>
    /// The view model.
    /// </value>
    public TemplateManagerViewModel ViewModel
    {
      get;
      set;
    }

    /// <summary>
    /// Called when [loaded].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      // End based on phase is not set via binding.
      if (ViewModel?.SelectedTemplate?.SelectedPlan?.Schedules == null)
      {
        // The chain of nulls is checked so a template, plan or schedule list that is missing
        // leaves the dialog as it is.
        return;
      }

      // The property change is raised by hand so the end-based-on-phase value shows up once the
      // controls are loaded. Schedules of any other type are skipped.
      foreach (var schedule in ViewModel.SelectedTemplate.SelectedPlan.Schedules)
      {
        (schedule as ForecastScheduleViewModel)?.TriggerEndBasedOnPhasePropertyChanged();
      }
    }

    /// <summary>
    /// Handles the Click event of the DoneButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
    private void DoneButtonOnClick(object sender, RoutedEventArgs e)
    {
      // Setting DialogResult closes a dialog opened with ShowDialog and reports true.
      this.DialogResult = true;
    }
  }
}
