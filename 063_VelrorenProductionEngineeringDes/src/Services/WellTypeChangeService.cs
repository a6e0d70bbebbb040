/*
 * Decides whether a well may change type and queues presentation refreshes for it. Changing a
 * non-advanced well to Dumper needs a valid advanced well license. Changing an advanced well to
 * Production or Injection needs the user to accept a warning. When a change goes ahead past the
 * license check, outlet equipment on every well string is refreshed to clear its connections.
 * After the change, the wellhead and tubing outlet are refreshed unless the new type is Dumper.
 * All refreshes go through the presentation event service cast to IPresentationQueue, and nothing
 * is queued when that cast fails.
 */
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Views.Well;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Desktop.Services.Presentation;
using Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy;

namespace Velroren.Production.Engineering.Desktop.Services
{
	public class WellTypeChangeService : IWellTypeChangeService
	{
		#region IWellTypeChangeService Members
		public bool ProceedWithWellTypeChange(WellHead well, WellType newWellType)
		{
			// The license path returns its result directly, so equipment on the strings is not
			// disconnected in this case.
			if (IsSwitchingToAdvancedType(well, newWellType))
			{
				return ShowOutOfLicense();
			}
			// Warn runs only when leaving an advanced type. For example, an already advanced well
			// moving to Dumper skips the license check, is not a switch to Production or
			// Injection, and so continues without a warning.
			var shouldContinue = !CheckIfSwitchingFromAdvanced(well, newWellType) || Warn();
			if (shouldContinue)
			{
				DisconnectEquipmentOnAllStrings(well);
			}
			return shouldContinue;
		}

		public void UpdateWellOutletAfterWellTypeChange(WellHead well, WellType fromType, WellType toType)
		{
			if (toType == WellType.Dumper)
			{
				return;
			}
			RefreshWellAndOutlet(well);
		}

		#endregion

		#region Private helpers

		private static void DisconnectEquipmentOnAllStrings(WellHead well)
		{
			var presentationQueue = ServiceDirectory.GetService<IPresentationEventService>() as IPresentationQueue;
			if (presentationQueue == null)
			{
				return;
			}
			// Strings that are null, not good, or have no outlet equipment are skipped instead of
			// stopping the loop.
			foreach (var wellString in well.DefaultBorehole.WellStrings)
			{
				if (wellString == null || !wellString.IsGood || wellString.OutletEquipment == null)
				{
					continue;
				}
				presentationQueue.QueueChanged(wellString.OutletEquipment.DurableId, new WellOutletRefresh(-1)); // refresh to clear connection
			}
		}

		private static void RefreshWellAndOutlet(WellHead well)
		{
			var presentationQueue = ServiceDirectory.GetService<IPresentationEventService>() as IPresentationQueue;
			if (presentationQueue == null)
			{
				return;
			}
			if (well == null || !well.IsGood)
			{
				return;
			}
			WellString outletWellString = well.DefaultBorehole.TubingWellString;
			if (outletWellString == null || outletWellString.OutletEquipment == null)
			{
				return;
			}
			// The well and its outlet equipment are queued in this order, and the well is queued a
			// second time with a model item refresh after the outlet refresh.
			presentationQueue.QueueChanged(well.DurableId, new WellOutletRefresh(-1)); // refresh layout to clear connector 
			presentationQueue.QueueChanged(outletWellString.OutletEquipment.DurableId, new WellOutletRefresh(0));
			presentationQueue.QueueChanged(well.DurableId, new ModelItemRefresh(well)); // refresh wellhead
		}

		private static bool CheckIfSwitchingFromAdvanced(WellHead well, WellType wellType)
		{
			var isWellHeadTypeAdvanced = well.IsAdvancedType();
			// Only Production and Injection count as standard targets; any other new type never
			// triggers the warning.
			var isNewTypeStandard = (wellType == WellType.Production || wellType == WellType.Injection);
			return isWellHeadTypeAdvanced && isNewTypeStandard;
		}

		#endregion

		private static bool IsSwitchingToAdvancedType(WellHead wellHead, WellType newWellType)
		{
			return newWellType == WellType.Dumper && !wellHead.IsAdvancedType();
		}

		private static bool ShowOutOfLicense()
		{
			// The error is shown only when the license is invalid and a view service exists, but
			// the license result is returned either way.
			var isValid = AdvancedWellLicenseChecker.IsValid();
			if (!isValid)
			{
				var viewService = ServiceDirectory.GetService<IViewService>();
				if (viewService != null)
				{
					viewService.Error(CoreStrings.AdvancedWell, CoreStrings.CouldNotCheckoutLicense, null);
				}
			}
			return isValid;
		}

		private static bool Warn()
		{
			var viewService = ServiceDirectory.GetService<IViewService>();
			// With no view service available, the warning counts as accepted and the change
			// proceeds.
			return viewService == null || viewService.Warn(CoreStrings.Switching_From_Advanced_Header, CoreStrings.Conversion_Warning_Message);
		}
	}
}
