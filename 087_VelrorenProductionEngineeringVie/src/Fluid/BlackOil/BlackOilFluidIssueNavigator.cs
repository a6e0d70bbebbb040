/*
 * Routes a validation issue on a black-oil fluid to that fluid's editor and selects the tab
 * holding the offending data. The constructor registers the editor with the view service, giving
 * it a factory that builds the view model from a BlackOilFluidModelContext and a deserializer for
 * such contexts. Navigate shows the view for the issue's root fluid, then GetContextIndex chooses
 * the tab. It checks the issue path first, then the property-name table, and falls back to tab 0.
 */
#region

using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Common;

#endregion

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil
{
    public class BlackOilFluidIssueNavigator : IValidationIssueNavigator
    {
        private readonly IViewService _viewService;

        /// <summary>
        /// Takes the view service from ServiceDirectory, so registration happens as soon as the
        /// navigator is created.
        /// </summary>
        public BlackOilFluidIssueNavigator()
            : this(ServiceDirectory.GetService<IViewService>())
        {}

        public BlackOilFluidIssueNavigator(IViewService viewService)
        {
            // Checked before the registration below, which is the first use of the service.
            _viewService = viewService ?? throw new ArgumentNullException("viewService");
            // The third argument returns false for every context and model it is given.
            _viewService.RegisterMainView<IModelContext, BlackOilEditorViewModel, BlackOilFluidEditor>(ViewModelFactory,
                                                              StreamSerializer.Deserialize<BlackOilFluidModelContext>,
                                                              (context, model) => false, true);
        }

        private static BlackOilEditorViewModel ViewModelFactory(IModelContext modelContext)
        {
            BlackOilEditorViewModel viewModel = null;
            // Any other context type, or null, gives a null view model rather than an exception.
            BlackOilFluidModelContext blackOilFluidModelContext = modelContext as BlackOilFluidModelContext;
            if (blackOilFluidModelContext != null)
            {
                // The fluid is looked up again by its durable id, so the editor works on the
                // resolved model rather than anything held in the context.
                BlackOilFluid blackOilfluid = FacadeAccessor.Resolve<BlackOilFluid>(blackOilFluidModelContext.DurableId);
                var contextIndex = blackOilFluidModelContext.ContextIndex;
                viewModel = new BlackOilEditorViewModel(blackOilfluid, contextIndex);
            }
            return viewModel;
        }

        /// <summary>
        /// Maps issue property names to editor tab indexes, using only tabs 0 and 1. Most keys come
        /// from Expressions.GetPropertyName, so they follow renames of BlackOilFluid properties.
        /// The literal strings such as "GOR" and "Viscosity" are matched by exact text only.
        /// </summary>
        private static readonly Dictionary<string, int> _propertyToTab = new Dictionary<string, int>(){
            { Expressions.GetPropertyName<BlackOilFluid, string>(m => m.Name), 0 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.GasSpecificGravity), 0 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.WaterSpecificGravity), 0 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.CO2Fraction), 0 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.H2SFraction), 0 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.N2Fraction), 0 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.H2Fraction), 0 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.COFraction), 0 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.DeadOilDensity), 0 },
            { "GLR", 0 },
            { "LGR", 0 },
            { "GOR", 0 },
            { "OGR", 0 },
            { "WaterCut", 0 },
            { "GWR", 0 },
            { "WGR", 0 },
            { "API", 0 },

            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.UndersaturatedOilViscosityParA), 1 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.UndersaturatedOilViscosityParB), 1 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.DeadOilTemperature1), 1 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.DeadOilViscosity1), 1 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.DeadOilTemperature2), 1 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.DeadOilViscosity2), 1 },
            { "Temperature", 1 },
            { "Viscosity", 1 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.VandUserk1), 1 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.VandUserk2), 1 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.Richardsonkoiw), 1 },
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.Richardsonkwio), 1},
            { Expressions.GetPropertyName<BlackOilFluid, double>(m => m.UserWatercutCutOff), 1 },
            { "EmulsionData", 1 }
        };

        public bool Navigate(ValidationIssue issue)
        {
            var item = issue.RootItem as BlackOilFluid;
            // False is returned only for a non-BlackOilFluid root. An issue on a BlackOilFluid
            // returns true even when the shown view is not a BlackOilEditorViewModel and no tab is
            // set.
            if (item == null) return false;
            BlackOilEditorViewModel blackOilEditorViewModel = _viewService.ShowActiveContextView(item, null) as BlackOilEditorViewModel;
            if (blackOilEditorViewModel != null)
            {
                blackOilEditorViewModel.SelectedTabIndex = GetContextIndex(issue);
            }
            return true;
        }

        private static int GetContextIndex(ValidationIssue issue)
        {
            if (issue == null) return 0;
            // Path checks run before the property lookup, so they take precedence. For example, an
            // issue whose path contains the calibration text and whose property is "Name" gives
            // tab 2, not 0. Tabs 2 and 3 can only be reached through these path checks.
            if (issue.Path.Contains(CoreResourceStrings.Validation_BOFluid_EmulsionData) ||
                issue.Path.Contains(CoreResourceStrings.Validation_BOFluid_ViscosityData))
                return 1;
            if (issue.Path.Contains(CoreResourceStrings.Validation_BOFluid_CalibrationData) || issue.Path.Contains(CoreStrings.Calibration))
                return 2;
            if (issue.Path.Contains(CoreResourceStrings.ThermalData))
                return 3;
            // Properties missing from the table fall through to tab 0.
            if (_propertyToTab.TryGetValue(issue.Property, out var tabGroup))
                return tabGroup;
            return 0;
        }
    }
}
