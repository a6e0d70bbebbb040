/*
 * Registers the chart inspector gadgets with the spector service once per process. Each manifest
 * pairs a view model type's full name and a display name with that type's IsApplicable predicate,
 * and with factories that build a new view model and a GenericPropertyGadgetView. The registered
 * flag is set before the service is checked, so a call made while SpectorService is null still
 * counts, and later calls do nothing. The manifests are static readonly fields, so they exist
 * before Register first runs.
 */
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.Views;
using Velroren.Production.Ofm.Common;

namespace Velroren.Production.Ofm.Charts.Common.InspectorGadgets
{
  public static class ChartGadgetsRegister
  {
    /// <summary>
    /// Repeat calls return at once; the first call registers all seven manifests, provided the
    /// service exists.
    /// </summary>
    public static void Register()
    {
      if (registered)
      {
        return;
      }
      registered = true;

      ISpectorService spectorService = OfmServices.SpectorService;
      if (spectorService != null)
      {
        // Gadgets are registered in this order, which differs from the order in which the fields
        // are declared.
        spectorService.RegisterGadget(AxisGadgetManifest);
        spectorService.RegisterGadget(LegendGadgetManifest);
        spectorService.RegisterGadget(DimensionsGadgetManifest);
        spectorService.RegisterGadget(TextBoxGadgetManifest);
        spectorService.RegisterGadget(TableBoxGadgetManifest);
        spectorService.RegisterGadget(CalculatedVariableTextBoxGadgetManifest);
        spectorService.RegisterGadget(AnnotationGadgetViewModelManifest);
      }
    }

    /// <summary>
    /// The predicate is bound here as a method group; the two lambdas are called to create each
    /// gadget instance and its view.
    /// </summary>
    static readonly GadgetManifest AxisGadgetManifest =
      new GadgetManifest(typeof(AxisGadgetViewModel).FullName,
                         "Axis",
                         AxisGadgetViewModel.IsApplicable,
                         () => new AxisGadgetViewModel(),
                         () => new GenericPropertyGadgetView(),
                         "Axis");

    static readonly GadgetManifest LegendGadgetManifest =
      new GadgetManifest(typeof(LegendGadgetViewModel).FullName,
                         "Legend",
                         LegendGadgetViewModel.IsApplicable,
                         () => new LegendGadgetViewModel(),
                         () => new GenericPropertyGadgetView(),
                         "Legend");

    static readonly GadgetManifest DimensionsGadgetManifest =
      new GadgetManifest(typeof(DimensionsGadgetViewModel).FullName,
                         "Dimensions",
                         DimensionsGadgetViewModel.IsApplicable,
                         () => new DimensionsGadgetViewModel(),
                         () => new GenericPropertyGadgetView(),
                         "Dimensions");

    static readonly GadgetManifest TextBoxGadgetManifest =
      new GadgetManifest(typeof(TextBoxGadgetViewModel).FullName,
                         "Text Box",
                         TextBoxGadgetViewModel.IsApplicable,
                         () => new TextBoxGadgetViewModel(),
                         () => new GenericPropertyGadgetView(),
                         "Text Box");
    /// <summary>
    /// Same pattern as the manifests around it, for the calculated variable text box gadget.
    /// </summary>
    static readonly GadgetManifest CalculatedVariableTextBoxGadgetManifest =
      new GadgetManifest(typeof(CalculatedVariableTextBoxGadgetViewModel).FullName,
                         "Calculated Variable Text Box",
                         CalculatedVariableTextBoxGadgetViewModel.IsApplicable,
                         () => new CalculatedVariableTextBoxGadgetViewModel(),
                         () => new GenericPropertyGadgetView(),
                         "Calculated Variable Text Box");

    static readonly GadgetManifest TableBoxGadgetManifest =
      new GadgetManifest(typeof(TableBoxGadgetViewModel).FullName,
                         "Table Box",
                         TableBoxGadgetViewModel.IsApplicable,
                         () => new TableBoxGadgetViewModel(),
                         () => new GenericPropertyGadgetView(),
                         "Table Box");

    static readonly GadgetManifest AnnotationGadgetViewModelManifest =
      new GadgetManifest(typeof(AnnotationGadgetViewModel).FullName,
                         "Annotation",
                         AnnotationGadgetViewModel.IsApplicable,
                         () => new AnnotationGadgetViewModel(),
                         () => new GenericPropertyGadgetView(),
                         "Annotation");

    /// <summary>
    /// Set by the first call to Register whether or not a service was found.
    /// </summary>
    private static bool registered;
  }
}
