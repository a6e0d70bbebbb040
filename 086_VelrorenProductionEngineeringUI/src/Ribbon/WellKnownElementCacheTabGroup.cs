/*
 * Builds the ribbon tab groups and fills the node, connection and zoom groups with buttons from
 * the button cache and the user-equipment gallery, then hands each group out by WellKnownTabGroup
 * key. Only the groups, and the one Print button made here, go through RegisterContent, so Dispose
 * disposes them but not the cached buttons they list, which stay with their own caches. Both
 * caches passed in must be fully built and not yet disposed, because every element is fetched from
 * them during construction.
 */
using System;
using System.Windows.Input;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.UI.Ribbon
{
	internal class WellKnownElementCacheTabGroup : WellKnownElementCacheCollection, System.IDisposable
	{    
		/// <summary>
		/// Groups fall into three sets, each with PriorityIndex running 0 to 3: Perspectives to
		/// ViewersAndResults, BoundaryNodes to Others, and Zoom to Utilities. Print gets none.
		/// </summary>
		public WellKnownElementCacheTabGroup(WellKnownButtonCache wellKnownElementCacheButton, WellKnownElementCacheGallery wellKnownElementCacheGallery)
		{
			// Perspectives gets string.Empty as its header, and neither it nor Tasks, Data or
			// ViewersAndResults is given elements in this class.
			_perspectives = RegisterContent<TabGroupDefinition>(new TabGroupDefinition(string.Empty, ImageKey.Perspective) { PriorityIndex = 0 });
			_tasks = RegisterContent<TabGroupDefinition>(new TabGroupDefinition(CoreStrings.RibbonTabGroup_Tasks, ImageKey.Tasks) { PriorityIndex = 1 });
			_data = RegisterContent<TabGroupDefinition>(new TabGroupDefinition(CoreStrings.RibbonTabGroup_Data, ImageKey.Data) { PriorityIndex = 2 });
			_viewersAndResults = RegisterContent<TabGroupDefinition>(new TabGroupDefinition(CoreStrings.RibbonTabGroup_ViewersAndResults, ImageKey.Views) { PriorityIndex = 3 });

			// Elements go in list order, which need not match the order the button cache created
			// them in.
			_boundaryNodes = RegisterContent<TabGroupDefinition>(new TabGroupDefinition(CoreStrings.RibbonTabGroup_BoundaryNodes, ImageKey.BoundaryNodes) { PriorityIndex = 0 });
			_boundaryNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.Source));
			_boundaryNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.Sink));
			_boundaryNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.Well));

			_internalNodes = RegisterContent<TabGroupDefinition>(new TabGroupDefinition(CoreStrings.RibbonTabGroup_InternalNodes, ImageKey.InternalNodes) { PriorityIndex = 1 });
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.Junction));
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.Choke));
			// CheckValve sits right after Choke here, although the button cache builds it after
			// GenericPump.
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.CheckValve));
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.TwoPhaseSeparator));
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.ThreePhaseSeparator));
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.GenericPump));
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.MultiphaseBooster));
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.HeatExchanger));
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.Compressor));
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.Expander));
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.GenericEquipmemt));
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.MultiplierAdder));
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.Injector));
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.SpotReport));
			_internalNodes.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.EngineKeywords));
			// The only element taken from the gallery cache, added last, so a gallery definition
			// shares the Elements collection with the buttons.
			_internalNodes.Elements.Add(wellKnownElementCacheGallery.GetElement(WellKnownGallery.UserEquipment));

			_connections = RegisterContent<TabGroupDefinition>(new TabGroupDefinition(CoreStrings.RibbonTabGroup_Connections, ImageKey.Connections) { PriorityIndex = 2 });
			_connections.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.Connector));
			_connections.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.Flowline));
            _connections.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.Riser));

			// Others holds just the NodalAnalysisPoint button.
			_others = RegisterContent<TabGroupDefinition>(new TabGroupDefinition(CoreStrings.RibbonTabGroup_Others, ImageKey.Others) { PriorityIndex = 3 });
			_others.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.NodalAnalysisPoint));

			_zoom = RegisterContent<TabGroupDefinition>(new TabGroupDefinition(CoreStrings.RibbonTabGroup_Zoom, ImageKey.Zoom) { PriorityIndex = 0 });
			_zoom.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.ZoomIn));
			_zoom.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.ZoomOut));
			_zoom.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.ZoomArea));
			_zoom.Elements.Add(wellKnownElementCacheButton.GetElement(WellKnownButton.ZoomToFit));

			// Style, ShowHide and Utilities are created empty.
			_style = RegisterContent<TabGroupDefinition>(new TabGroupDefinition(CoreStrings.RibbonTabGroup_Style, ImageKey.Style) { PriorityIndex = 1 });
			_showHide = RegisterContent<TabGroupDefinition>(new TabGroupDefinition(CoreStrings.RibbonTabGroup_ShowHide, ImageKey.ShowHide) { PriorityIndex = 2 });
			_utilities = RegisterContent<TabGroupDefinition>(new TabGroupDefinition(CoreStrings.RibbonTabGroup_Utilities, ImageKey.Utilities) { PriorityIndex = 3 });
			_print = RegisterContent<TabGroupDefinition>(new TabGroupDefinition(CoreStrings.Print, ImageKey.Print));
			// This Print button is made here rather than fetched from the button cache, and it is
			// registered on its own, so this cache's Dispose disposes it. It uses an overload with
			// no boolean argument and passes ApplicationCommands.Print as its parameter.
			_print.Elements.Add(RegisterContent<ButtonDefinition>(new ButtonDefinition(CoreStrings.Print, Commands.General, ApplicationCommands.Print, ImageKey.Print, CoreStrings.Print_Tooltip, ButtonSize.Large) { KeyTipAccessText = @"P" }));
		}

		/// <summary>
		/// Returns the stored group for a key; the 13 cases match the 13 fields.
		/// </summary>
		public TabGroupDefinition GetElement(WellKnownTabGroup wellKnownTabGroup)
		{
			switch (wellKnownTabGroup)
			{
				case WellKnownTabGroup.Perspectives:
					return _perspectives;
					
				case WellKnownTabGroup.Tasks:
					return _tasks;
					
				case WellKnownTabGroup.Data:
					return _data;
					
				case WellKnownTabGroup.ViewersAndResults:
					return _viewersAndResults;
					
				case WellKnownTabGroup.BoundaryNodes:
					return _boundaryNodes;
					
				case WellKnownTabGroup.InternalNodes:
					return _internalNodes;
					
				case WellKnownTabGroup.Connections:
					return _connections;
					
				case WellKnownTabGroup.Others:
					return _others;
					
				case WellKnownTabGroup.Zoom:
					return _zoom;
					
				case WellKnownTabGroup.Style:
					return _style;
					
				case WellKnownTabGroup.ShowHide:
					return _showHide;
					
				case WellKnownTabGroup.Utilities:
					return _utilities;
					
				case WellKnownTabGroup.Print:
					return _print;
			}
			// Any value without a case throws ApplicationException.
			throw new System.ApplicationException("Could not found");
		}

		/// <summary>
		/// Disposes the 13 groups and the Print button in creation order; buttons and the gallery
		/// listed in the groups are left to their own caches.
		/// </summary>
		public void Dispose()
		{
			UnregisterContent();
		}

		/// <summary>
		/// Each field is set once in the constructor; field order does not affect disposal, which
		/// follows RegisterContent order.
		/// </summary>
		private readonly TabGroupDefinition _perspectives;

		private readonly TabGroupDefinition _tasks;

		private readonly TabGroupDefinition _viewersAndResults;

		private readonly TabGroupDefinition _data;

		private readonly TabGroupDefinition _boundaryNodes;

		private readonly TabGroupDefinition _internalNodes;

		private readonly TabGroupDefinition _connections;

		private readonly TabGroupDefinition _others;

		private readonly TabGroupDefinition _zoom;

		private readonly TabGroupDefinition _style;

		private readonly TabGroupDefinition _showHide;

		private readonly TabGroupDefinition _utilities;

		private readonly TabGroupDefinition _print;
	}
}
