/*
 * Opens the active context view for the model item behind a clicked visual id. Edit maps the id
 * through the visual dictionary, resolves the model item and shows it through the view service.
 * While clustering is on, connections and equipment with link connections are skipped instead.
 */
using System.Linq;
using System.Windows;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Connection = Velroren.Production.Engineering.Model.StandardDomain.Connection;


namespace Velroren.Production.Engineering.GISNetwork.Interactions
{
	public class EditInteraction : IEditStrategy
	{
		/// <summary>
		/// Gets the view service from ServiceDirectory; the other constructor takes it directly.
		/// </summary>
		public EditInteraction(ISettingsModel settingsModel, IVisualDictionary visualDictionary) : this(settingsModel, visualDictionary, ServiceDirectory.GetService<IViewService>())
		{
		}

		public EditInteraction(ISettingsModel settingsModel, IVisualDictionary visualDictionary, IViewService viewService)
		{
			this._settingsModel = settingsModel;
			this._visualDictionary = visualDictionary;
			this._viewService = viewService;
		}

		public void Edit(Id id)
		{
			this.Edit_Facility(id);
		}

		/// <summary>
		/// True for every Connection, and for Equipment with at least one link connection; false
		/// for all other items.
		/// </summary>
		private static bool ShouldIgnore(ModelItem source)
		{
			bool isConnection = source is Connection;
			bool result;
			if (isConnection)
			{
				result = true;
			}
			else
			{
				Equipment equipment = source as Equipment;
				bool isEquipment = equipment != null;
				result = (isEquipment && equipment.GetConnections().Any((Connection c) => c.IsLink));
			}
			return result;
		}

		private void Edit_Facility(Id m)
		{
			DurableId id;
			// Ids the dictionary does not know are ignored without error.
			if (this._visualDictionary.TryGetDurableId(m, out id))
			{
				ModelItem modelItem = id.Resolve<ModelItem>();
				// With clustering off nothing is ignored, so ShouldIgnore only matters in cluster
				// mode.
				bool ignored = this._settingsModel.IsClusterChecked && EditInteraction.ShouldIgnore(modelItem);
				if (!ignored)
				{
					this._viewService.ShowActiveContextView(modelItem, null);
				}
			}
		}

		private readonly IViewService _viewService;

		private readonly ISettingsModel _settingsModel;

		private readonly IVisualDictionary _visualDictionary;
	}
}
