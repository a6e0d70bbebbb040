/*
 * Applies a one-off layout and flowline update to the current workspace unless a boolean workspace
 * option is already true, in which case it does nothing. It takes the presentation surface items,
 * drops connections, and hands the remaining equipment and flowlines to three separate domain rule
 * batches. Each batch is committed and disposed before the next is created, so the equipment and
 * GIS validation work runs first, then the flowline action, then the flowline global data action.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Utility;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Desktop.Services.Presentation;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Actions;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using XamlGeneratedNamespace;

namespace Velroren.Production.Engineering.Desktop.Services
{ 
	internal class LegacyProjectLayoutFixer : IWepApiProjectFixer
	{
		public void Fix()
		{
			var model = DataHelper.GetCurrentWorkspaceModel();
			var isOptionSet = model.GetBoolOption(XorTextHelper.XorChars("", 56961), true);
			if (isOptionSet)
			{
				return;
			}

			var presentationService = ServiceDirectory.GetService<IPresentationService>();
			List<ModelItem> surfaceItems = presentationService.GetSurfaceModelItems().ToList();
			var connections = surfaceItems.OfType<Connection>();
			// Removing connections first means every later OfType filter works only on the
			// non-connection surface items.
			List<ModelItem> items = surfaceItems.Except(connections).ToList();
			var equipment = items.OfType<Equipment>().ToList();
			
			using (var layoutBatch = new DomainRuleBatch())
			{
				// The elevation points rule is excluded for this batch only; the later batches are
				// created without this exclusion.
				layoutBatch.ExcludeDomainRule<ElevationPointsAreUpToDateRule>();
				var equipmentAction = new EquipmentAction(equipment);
				layoutBatch.Add(equipmentAction);
				// The validation action receives a delegate from the equipment action created just
				// above, and that action is added to the same batch first.
				layoutBatch.Add(new ValidateGISFlowlinesAction(items.OfType<Flowline>().ToList(), equipmentAction.HasGisLocation));
				layoutBatch.Commit();
			}

			using (var flowlineBatch = new DomainRuleBatch())
			{
				flowlineBatch.Add(new FlowlineAction(items.OfType<Flowline>()));
				flowlineBatch.Commit();
			}

			using (var globalDataBatch = new DomainRuleBatch())
			{
				globalDataBatch.Add(new FlowlineGlobalDataAction(items.OfType<Flowline>()));
				globalDataBatch.Commit();
			}
		}
	}
}
