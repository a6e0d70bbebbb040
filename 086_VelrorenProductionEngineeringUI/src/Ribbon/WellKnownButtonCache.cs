/*
 * Builds one ribbon button definition per WellKnownButton value in the constructor, keeps each in
 * a readonly field, and returns that stored instance from GetElement, so every caller asking for
 * the same key gets the same object. Each definition passes through RegisterContent from the base
 * collection, which adds it to a locked list. Dispose then calls UnregisterContent, which disposes
 * those definitions in the order the constructor created them. Equipment buttons carry a network
 * item from an injected factory and no command. The zoom buttons carry Commands.General with a
 * WellKnownCommandParameter.
 */
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.UI.Ribbon
{
	/// <summary>
	/// Owns every button it creates: the tab-group cache only adds references to its groups without
	/// registering them, so disposing this cache is what disposes the buttons.
	/// </summary>
	internal class WellKnownButtonCache : WellKnownElementCacheCollection, System.IDisposable
	{      
		/// <summary>
		/// Parameterless path that supplies CreateRibbonNetworkItemFactory; the other constructor
		/// accepts any ICreateNetworkItemFactory, so a different factory can produce the items
		/// behind the equipment buttons.
		/// </summary>
		public WellKnownButtonCache()
			: this(new CreateRibbonNetworkItemFactory())
		{
		}

		/// <summary>
		/// The factory is used only during construction: Create is called once per equipment type,
		/// its result goes straight into that button's definition, and the factory itself is not
		/// kept in a field.
		/// </summary>
		public WellKnownButtonCache(ICreateNetworkItemFactory networkItemFactory)
		{
			// Equipment buttons pass null for the command, and the factory-made item goes in the
			// slot where the zoom buttons pass their command parameter. Label, image, tooltip,
			// true and ButtonSize.Large follow.
			_source = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_Source, null, networkItemFactory.Create(ModelItemType.Source), ImageKey.Source, CoreStrings.EquipmentDataType_Source_Tooltip, true, ButtonSize.Large));
			// Key tips are set after construction. Each key tip set in this constructor differs
			// from the others: for example, Sink takes K and Compressor takes O, while S and C
			// belong to Source and Choke.
			_source.KeyTipAccessText = @"S";

			_sink = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_Sink, null, networkItemFactory.Create(ModelItemType.Sink), ImageKey.Sink, CoreStrings.EquipmentDataType_Sink_Tooltip, true, ButtonSize.Large));
			_sink.KeyTipAccessText = @"K";

			_well = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_WellHead, null, networkItemFactory.Create(ModelItemType.WellHead), ImageKey.Well, CoreStrings.EquipmentDataType_WellHead_Tooltip, true, ButtonSize.Large));
			_well.KeyTipAccessText = @"W";

			_junction = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_Junction, null, networkItemFactory.Create(ModelItemType.Junction), ImageKey.Junction, CoreStrings.EquipmentDataType_Junction_Tooltip, true, ButtonSize.Large));
			_junction.KeyTipAccessText = @"J";

			_choke = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_Choke, null, networkItemFactory.Create(ModelItemType.Choke), ImageKey.Choke, CoreStrings.EquipmentDataType_Choke_Tooltip, true, ButtonSize.Large));
			_choke.KeyTipAccessText = @"C";

			_twoPhaseSeparator = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_TwoPhaseSeparator, null, networkItemFactory.Create(ModelItemType.TwoPhaseSeparator), ImageKey.TwoPhaseSeparator, CoreStrings.EquipmentDataType_TwoPhaseSeparator_Tooltip, true, ButtonSize.Large));
			// Digits mark the phase count: 2 here and 3 for the three-phase separator.
			_twoPhaseSeparator.KeyTipAccessText = @"2";

			_threePhaseSeparator = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_ThreePhaseSeparator, null, networkItemFactory.Create(ModelItemType.ThreePhaseSeparator), ImageKey.ThreePhaseSeparator, CoreStrings.EquipmentDataType_ThreePhaseSeparator_Tooltip, true, ButtonSize.Large));
			_threePhaseSeparator.KeyTipAccessText = @"3";

			_genericPump = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_GenericPump, null, networkItemFactory.Create(ModelItemType.GenericPump), ImageKey.Pump, CoreStrings.EquipmentDataType_GenericPump_Tooltip, true, ButtonSize.Large));
			_genericPump.KeyTipAccessText = @"P";

			_checkValve = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_CheckValve, null, networkItemFactory.Create(ModelItemType.CheckValve), ImageKey.CheckValve, CoreStrings.EquipmentDataType_CheckValve_Tooltip, true, ButtonSize.Large));
			_checkValve.KeyTipAccessText = @"V";

			_spotReport = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_SpotReport, null, networkItemFactory.Create(ModelItemType.SpotReport), ImageKey.SpotReport, CoreStrings.EquipmentDataType_SpotReport_Tooltip, true, ButtonSize.Large));
			_spotReport.KeyTipAccessText = @"R";

			_multiphaseBooster = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_MultiphaseBooster, null, networkItemFactory.Create(ModelItemType.MultiphaseBooster), ImageKey.MultiphaseBooster, CoreStrings.EquipmentDataType_MultiphaseBooster_Tooltip, true, ButtonSize.Large));
			_multiphaseBooster.KeyTipAccessText = @"B";

			_heatExchanger = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_HeatExchanger, null, networkItemFactory.Create(ModelItemType.HeatExchanger), ImageKey.HeatExchanger, CoreStrings.EquipmentDataType_HeatExchanger_Tooltip, true, ButtonSize.Large));
			_heatExchanger.KeyTipAccessText = @"H";

			_compressor = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_Compressor, null, networkItemFactory.Create(ModelItemType.Compressor), ImageKey.Compressor, CoreStrings.EquipmentDataType_Compressor_Tooltip, true, ButtonSize.Large));
			_compressor.KeyTipAccessText = @"O";

			_expander = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_Expander, null, networkItemFactory.Create(ModelItemType.Expander), ImageKey.Expander, CoreStrings.EquipmentDataType_Expander_Tooltip, true, ButtonSize.Large));
			_expander.KeyTipAccessText = @"E";

			_genericEquipment = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_GenericEquipment, null, networkItemFactory.Create(ModelItemType.GenericEquipment), ImageKey.Equipment, CoreStrings.EquipmentDataType_GenericEquipment_Tooltip, true, ButtonSize.Large));
			_genericEquipment.KeyTipAccessText = @"G";

			_multiplierAdder = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_MultiplierAdder, null, networkItemFactory.Create(ModelItemType.MultiplierAdder), ImageKey.MultiplierAdder, CoreStrings.EquipmentDataType_MultiplierAdder_Tooltip, true, ButtonSize.Large));
			_multiplierAdder.KeyTipAccessText = @"U";

			_injector = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_Injector, null, networkItemFactory.Create(ModelItemType.Injector), ImageKey.Injector, CoreStrings.EquipmentDataType_Injector_Tooltip, true, ButtonSize.Large));
			_injector.KeyTipAccessText = @"I";

			// Connector and NodalAnalysisPoint take their label and tooltip from CoreStrings
			// entries without the EquipmentDataType_ prefix used by the other node buttons.
			_connector = RegisterContent(new ButtonDefinition(CoreStrings.Connector, null, networkItemFactory.Create(ModelItemType.Connector), ImageKey.Connector, CoreStrings.Connector_Tooltip, true, ButtonSize.Large));
			_connector.KeyTipAccessText = @"T";

			_flowline = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_Flowline, null, networkItemFactory.Create(ModelItemType.FlowLine), ImageKey.Flowline, CoreStrings.EquipmentDataType_Flowline_Tooltip, true, ButtonSize.Large));
			_flowline.KeyTipAccessText = @"F";

			_riser = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_Riser, null, networkItemFactory.Create(ModelItemType.Riser), ImageKey.Riser, CoreStrings.EquipmentDataType_Riser_Tooltip, true, ButtonSize.Large));
			_riser.KeyTipAccessText = @"Y";

			// Its network item and image come from the EngineKeywordsSurface members of
			// ModelItemType and ImageKey, not from a plain EngineKeywords member.
			_engineKeywords = RegisterContent(new ButtonDefinition(CoreStrings.EquipmentDataType_EngineKeywords, null, networkItemFactory.Create(ModelItemType.EngineKeywordsSurface), ImageKey.EngineKeywordsSurface, CoreStrings.EquipmentDataType_EngineKeywords_Tooltip, true, ButtonSize.Large));
			_engineKeywords.KeyTipAccessText = @"D";

			// Built as NodalPointButtonDefinition, stored in a ButtonDefinition field, and called
			// with no ButtonSize argument, unlike every other button here.
			_nodalAnalysisPoint = RegisterContent(new NodalPointButtonDefinition(CoreStrings.NodalAnalysisPoint, null, networkItemFactory.Create(ModelItemType.NodalPoint), ImageKey.NodalAnalysisPoint, CoreStrings.NodalAnalysisPoint_Tooltip, true));
			_nodalAnalysisPoint.KeyTipAccessText = @"N";

			// The zoom buttons share Commands.General and are told apart only by their
			// WellKnownCommandParameter value; they are sized Medium.
			_zoomIn = RegisterContent(new ButtonDefinition(CoreStrings.ZoomIn, Commands.General, WellKnownCommandParameter.ZoomIn, ImageKey.ZoomIn, CoreStrings.ZoomIn_Tooltip, true, ButtonSize.Medium));
			// All four zoom key tips start with Z and differ in the second letter.
			_zoomIn.KeyTipAccessText = @"ZI";

			_zoomOut = RegisterContent(new ButtonDefinition(CoreStrings.ZoomOut, Commands.General, WellKnownCommandParameter.ZoomOut, ImageKey.ZoomOut, CoreStrings.ZoomOut_Tooltip, true, ButtonSize.Medium));
			_zoomOut.KeyTipAccessText = @"ZO";

			_zoomArea = RegisterContent(new ButtonDefinition(CoreStrings.ZoomArea, Commands.General, WellKnownCommandParameter.ZoomArea, ImageKey.ZoomArea, CoreStrings.ZoomArea_Tooltip, true, ButtonSize.Medium));
			_zoomArea.KeyTipAccessText = @"ZA";

			// ZoomToFit is the only zoom button sized Large.
			_zoomToFit = RegisterContent(new ButtonDefinition(CoreStrings.ZoomToFit, Commands.General, WellKnownCommandParameter.ZoomToFit, ImageKey.ZoomToFit, CoreStrings.ZoomToFit_Tooltip, true, ButtonSize.Large));
			_zoomToFit.KeyTipAccessText = @"ZF";
		}

		/// <summary>
		/// Plain lookup with no allocation; the switch covers 26 keys, one for each field below.
		/// </summary>
		public ButtonDefinition GetElement(WellKnownButton wellKnownButton)
		{
			// A new WellKnownButton member needs a field, a construction step and a case here, or
			// GetElement throws for it.
			switch (wellKnownButton)
			{
				case WellKnownButton.Source:
					return _source;
					
				case WellKnownButton.Sink:
					return _sink;

				case WellKnownButton.Well:
					return _well;

				case WellKnownButton.Junction:
					return _junction;

				case WellKnownButton.Choke:
					return _choke;

				case WellKnownButton.TwoPhaseSeparator:
					return _twoPhaseSeparator;

				case WellKnownButton.ThreePhaseSeparator:
					return _threePhaseSeparator;

				case WellKnownButton.GenericPump:
					return _genericPump;

				case WellKnownButton.CheckValve:
					return _checkValve;

				case WellKnownButton.SpotReport:
					return _spotReport;

				case WellKnownButton.MultiphaseBooster:
					return _multiphaseBooster;

				case WellKnownButton.HeatExchanger:
					return _heatExchanger;

				case WellKnownButton.Compressor:
					return _compressor;

				case WellKnownButton.Expander:
					return _expander;

				case WellKnownButton.GenericEquipmemt:
					return _genericEquipment;

				case WellKnownButton.MultiplierAdder:
					return _multiplierAdder;

				case WellKnownButton.Injector:
					return _injector;

				case WellKnownButton.Connector:
					return _connector;

				case WellKnownButton.Flowline:
					return _flowline;

				case WellKnownButton.Riser:
					return _riser;

				case WellKnownButton.NodalAnalysisPoint:
					return _nodalAnalysisPoint;

				case WellKnownButton.ZoomIn:
					return _zoomIn;

				case WellKnownButton.ZoomOut:
					return _zoomOut;

				case WellKnownButton.ZoomArea:
					return _zoomArea;

				case WellKnownButton.ZoomToFit:
					return _zoomToFit;

				case WellKnownButton.EngineKeywords:
					return _engineKeywords;
			}
			// Reached for any WellKnownButton value without a case, including an undefined integer
			// cast to the enum; it throws ArgumentException, where the other caches throw
			// ApplicationException.
			throw new System.ArgumentException("Cannot be found");
		}

		/// <summary>
		/// After this call, every definition handed out by GetElement, including those added to tab
		/// groups, has been disposed, though the fields still point to them.
		/// </summary>
		public void Dispose()
		{
			UnregisterContent();
		}

		/// <summary>
		/// Fields are readonly and set only in the constructor; their declaration order differs
		/// from creation order, and only creation order decides disposal order.
		/// </summary>
		private readonly ButtonDefinition _source;

		private readonly ButtonDefinition _sink;

		private readonly ButtonDefinition _well;

		private readonly ButtonDefinition _junction;

		private readonly ButtonDefinition _choke;

		private readonly ButtonDefinition _twoPhaseSeparator;

		private readonly ButtonDefinition _threePhaseSeparator;

		private readonly ButtonDefinition _genericPump;

		private readonly ButtonDefinition _checkValve;

		private readonly ButtonDefinition _multiphaseBooster;

		private readonly ButtonDefinition _heatExchanger;

		private readonly ButtonDefinition _compressor;

		private readonly ButtonDefinition _expander;

		private readonly ButtonDefinition _genericEquipment;

		private readonly ButtonDefinition _multiplierAdder;

		private readonly ButtonDefinition _injector;

		private readonly ButtonDefinition _connector;

		private readonly ButtonDefinition _flowline;
        private readonly ButtonDefinition _riser;

		/// <summary>
		/// Holds a NodalPointButtonDefinition, typed as its base class.
		/// </summary>
		private readonly ButtonDefinition _nodalAnalysisPoint;

		private readonly ButtonDefinition _zoomIn;

		private readonly ButtonDefinition _zoomOut;

		private readonly ButtonDefinition _zoomArea;

		private readonly ButtonDefinition _zoomToFit;

		private readonly ButtonDefinition _engineKeywords;

		private readonly ButtonDefinition _spotReport;
	}
}
