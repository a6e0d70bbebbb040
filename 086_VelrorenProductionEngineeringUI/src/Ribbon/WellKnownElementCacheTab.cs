/*
 * Builds the three ribbon tabs, Home, Insert and Format, fills the first two with groups fetched
 * from a tab-group cache, and disposes only the tabs themselves.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.UI.Ribbon
{
	internal class WellKnownElementCacheTab : WellKnownElementCacheCollection, System.IDisposable
	{      
		/// <summary>
		/// The tab-group cache must already be built and not disposed, since every GetElement call
		/// here reads a group from it during construction.
		/// </summary>
		public WellKnownElementCacheTab(WellKnownElementCacheTabGroup wellKnownElementCacheTabGroup)
		{
			// PriorityIndex runs 0, 1, 2 across Home, Insert and Format.
			_home = RegisterContent<TabDefinition>(new TabDefinition(CoreStrings.RibbonTab_Home) { PriorityIndex = 0, KeyTipAccessText = @"H" });
			_home.Groups.Add(wellKnownElementCacheTabGroup.GetElement(WellKnownTabGroup.Perspectives));
			_home.Groups.Add(wellKnownElementCacheTabGroup.GetElement(WellKnownTabGroup.Tasks));
			_home.Groups.Add(wellKnownElementCacheTabGroup.GetElement(WellKnownTabGroup.ViewersAndResults));
			_home.Groups.Add(wellKnownElementCacheTabGroup.GetElement(WellKnownTabGroup.Data));

			_insert = RegisterContent<TabDefinition>(new TabDefinition(CoreStrings.RibbonTab_Insert) { PriorityIndex = 1, KeyTipAccessText = @"I" });
			_insert.Groups.Add(wellKnownElementCacheTabGroup.GetElement(WellKnownTabGroup.BoundaryNodes));
			_insert.Groups.Add(wellKnownElementCacheTabGroup.GetElement(WellKnownTabGroup.InternalNodes));
			_insert.Groups.Add(wellKnownElementCacheTabGroup.GetElement(WellKnownTabGroup.Connections));

			// Format gets no groups here; Zoom, Style, ShowHide, Utilities and Print exist in the
			// group cache, but none is added to a tab in this class.
			_format = RegisterContent<TabDefinition>(new TabDefinition(CoreStrings.RibbonTab_Format) { PriorityIndex = 2, KeyTipAccessText = @"R" });
		}

		public TabDefinition GetElement(WellKnownTab wellKnownTab)
		{
			switch (wellKnownTab)
			{
				case WellKnownTab.Home:
					return _home;
					
				case WellKnownTab.Insert:
					return _insert;
					
				case WellKnownTab.Format:
					return _format;
			}
			// Any other WellKnownTab value throws ApplicationException.
			throw new System.ApplicationException("Could not found");
		}

		public void Dispose()
		{
			UnregisterContent();
		}

		private readonly TabDefinition _home;

		private readonly TabDefinition _insert;

		private readonly TabDefinition _format;
	}
}
