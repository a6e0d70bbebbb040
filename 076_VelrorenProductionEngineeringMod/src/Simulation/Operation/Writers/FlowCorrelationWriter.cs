/*
 * Turns a flow correlation model item into simulator input text: a vertical multiphase line, a
 * horizontal multiphase line, then a single-phase line. Each multiphase correlation name is first
 * passed through FlowCorrelation's converters. A blank result triggers a plugin entry point
 * search, and that entry point's generated lines are written before the correlation line and its
 * returned name is used. When a model bool option is set, the model's default correlation replaces
 * the given item. The single-phase correlation's list position picks which efficiency factor is
 * written.
 */
using JetBrains.Annotations;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Globalization;
using global::System.Linq;
using global::System.Text;
using global::JetBrains.Annotations;

using global::Velroren.Production.Common.ActiveServices;
using global::Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using global::Velroren.Production.Engineering.Model.Infrastructure.System;
using global::Velroren.Production.Engineering.Model.StandardDomain;
using global::Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;


/// <summary>
/// Output writer for flow correlations, generic over the operation type so callers can reach the
/// operation without a cast.
/// </summary>
class FlowCorrelationWriter<TOperation> : OperationWriter
	where TOperation : Operation
{
	/// <summary>
	/// Same object handed to the base constructor, held here with its concrete TOperation type.
	/// </summary>
	readonly TOperation typedOperation;

	public FlowCorrelationWriter(TOperation operation, IReadOnlyDictionary<string, string> mainCodeItems, bool ignoreInactive)
		: base(operation, mainCodeItems, ignoreInactive)
	{
		typedOperation = operation;
	}

	public TOperation TypedOperation => typedOperation;

	public override string GenerateFullInputLines(ModelItem item)
	{
		// Null when the item is not a FlowCorrelation; unless the option below substitutes the
		// default, that null reaches GenerateCorrelationLines, which reads its properties.
		var flowCorrelation = item as FlowCorrelation;
		
		var isTopLevelCorrPackage = Model.GetBoolOption(vn08u7fuhl0t4hb5wsqu95a.mf5ztghr(""));
		// A true option discards the passed item entirely and writes the model's default
		// correlation instead.
		if (Convert.ToBoolean(isTopLevelCorrPackage))
			flowCorrelation = Model.DefaultFlowCorrelation;
		return this.GenerateCorrelationLines(flowCorrelation);
	}
	
	public static (string correlation, string pluginDescription) GetFlowCorrelationType(MultiPhaseFlowCorrelation flowCorr, bool isHorizontal)
	{
		// The direction flag selects the converter; a non-blank result means no plugin is needed,
		// so the description stays empty.
		string correlation = isHorizontal ? FlowCorrelation.HorizontalFlowCorrelationConverter(flowCorr.Correlation, flowCorr.CorrelationSource) : FlowCorrelation.VerticalFlowCorrelationConverter(flowCorr.Correlation, flowCorr.CorrelationSource) ;
		string pluginLines = string.Empty;
		if(!string.IsNullOrWhiteSpace(correlation))
			return (correlation, pluginLines.Trim());


		// The plugin search accepts entry points declared for this direction or for Both.
		var flowType = isHorizontal ? FlowCorrelationEntryPointType.HorizontalFlowCorrelation : FlowCorrelationEntryPointType.VerticalFlowCorrelation;

		// The out parameter replaces the converter's blank result with the name the plugin search
		// settles on.
		pluginLines = GetFlowCorrelationPluginLines(flowCorr.Correlation, flowCorr.CorrelationSource, flowType, out correlation);
		return (correlation, pluginLines);
	}
	
	/// <summary>
	/// Lines are written in a fixed order (vertical, horizontal, single-phase), each preceded by
	/// any plugin lines it needed.
	/// </summary>
	protected virtual string GenerateCorrelationLines(FlowCorrelation flowCorr)
	{
		StringBuilder result = new StringBuilder();

		var correlation = GetFlowCorrelationType(flowCorr.VerticalFlowCorrelation, false);
		string vertCorr = correlation.correlation;
		// Append rather than AppendLine, because the plugin text already ends with the newline
		// added by GetFlowCorrelationPluginLines.
		if(!string.IsNullOrWhiteSpace(correlation.pluginDescription)) result.Append(correlation.pluginDescription);

		// SwapAngle is held in radians and written in degrees, e.g. 0.7854 * 180 / π ≈ 45.
		string item = String.Format(CultureInfo.InvariantCulture, vn08u7fuhl0t4hb5wsqu95a.mf5ztghr(""), vertCorr, (flowCorr.SwapAngle * 180 / Math.PI), flowCorr.VerticalFlowCorrelation.FrictionFactor, flowCorr.VerticalFlowCorrelation.HoldupFactor);
		result.AppendLine(item);

		correlation = GetFlowCorrelationType(flowCorr.HorizontalFlowCorrelation, true);
		string horzCorr = correlation.correlation;
		if(!string.IsNullOrWhiteSpace(correlation.pluginDescription)) result.Append(correlation.pluginDescription);

		// Unlike the vertical line, the horizontal line carries no swap angle, only its
		// correlation, friction factor and holdup factor.
		item = String.Format(CultureInfo.InvariantCulture, vn08u7fuhl0t4hb5wsqu95a.mf5ztghr(""), 
		                     horzCorr, 
		                     flowCorr.HorizontalFlowCorrelation.FrictionFactor, 
		                     flowCorr.HorizontalFlowCorrelation.HoldupFactor);
		result.AppendLine(item);

		// An unrecognised single-phase correlation yields an empty string, which is still
		// formatted into this line.
		item = string.Format(CultureInfo.InvariantCulture, vn08u7fuhl0t4hb5wsqu95a.mf5ztghr(""), SingleFlowCorrelationConverter(flowCorr.SinglePhaseFlowCorrelation));
		result.AppendLine(item);
		return result.ToString();
	}
	
	static IEnumerable<FlowCorrelationEntryPoint> GetFlowCorrelationEntryPoints(IEnumerable<EntryPoint> list)
	{
		// Filters to flow correlation entry points and materialises them once for the
		// FirstOrDefault searches.
		return list.OfType<FlowCorrelationEntryPoint>().ToList();
	}

	/// <summary> Helper function that generates plugin lines for flow correlations
	/// This function searches for an entry point with the given correlation and correlationSource first in the builtin plugins, then in the configured plugins
	/// </summary>
	/// <param name="correlation">Name of Flow Correlation</param>
	/// <param name="correlationSource">Source of Flow Correlation</param>
	public static string GetFlowCorrelationPluginLines(string correlation, string correlationSource, FlowCorrelationEntryPointType usedAsType, out string name )
	{
		StringBuilder result = new StringBuilder();

		IPluginService _configuredPluginService = NuSystem.GetService<IPluginService>();
		BuiltinPluginService _builtinPluginService = NuSystem.GetService<BuiltinPluginService>();

		// Default name; it remains the incoming correlation when the builtin service is absent.
		name = correlation;
		
		// The whole search, including the configured service, runs only when a builtin service
		// exists; otherwise an empty string is returned without error.
		if (_builtinPluginService != null)
		{
			var entryPoints = GetFlowCorrelationEntryPoints(_builtinPluginService.ConfiguredEntryPoints);
			
			// First pass matches the plugin display name to the source and the entry point name to
			// the correlation, both case-insensitively, plus the direction.
			FlowCorrelationEntryPoint entryPoint = entryPoints.FirstOrDefault(x =>
				string.Compare(x.Plugin.DisplayName, correlationSource, StringComparison.OrdinalIgnoreCase) == 0 &&
				string.Compare(x.DisplayName, correlation, StringComparison.OrdinalIgnoreCase) == 0 &&
				(x.UsedAsType == usedAsType || x.UsedAsType == FlowCorrelationEntryPointType.Both));

			//This handles the deprecated flow corr type where source does not match the plugin EP that Packagename
			if (entryPoint == null)
			{
				// Fallback takes kernel-executable plugins whose name matches the source and
				// checks their own entry points by name and direction only; the first plugin with
				// a match wins.
				List<Plugin> plugins = _builtinPluginService.Plugins
					.Where(plugin => string.Compare(plugin.DisplayName, correlationSource, StringComparison.OrdinalIgnoreCase) == 0 && 
					                 plugin.PluginType == PluginType.KernelExecutable).ToList();
				
				if(plugins.Any())
					foreach (Plugin plugin in plugins)
					{
						var entryPoints2 = GetFlowCorrelationEntryPoints(plugin.EntryPoints);
						
						entryPoint = entryPoints2.FirstOrDefault(x =>
							string.Compare(x.DisplayName, correlation, StringComparison.OrdinalIgnoreCase) == 0 &&
							(x.UsedAsType == usedAsType || x.UsedAsType == FlowCorrelationEntryPointType.Both));
						
						if (entryPoint != null)
							break;
					}
				
			}
			

			// The configured service is tried only after both builtin passes fail; its first pass
			// ignores the source and matches name and direction only.
			if (_configuredPluginService != null && entryPoint == null)
			{
				var configuredEntryPoints = GetFlowCorrelationEntryPoints(_configuredPluginService.ConfiguredEntryPoints);
				
				entryPoint = configuredEntryPoints.FirstOrDefault(x => string.Compare(x.DisplayName, correlation, StringComparison.OrdinalIgnoreCase) == 0 &&
				                                             (x.UsedAsType == usedAsType || x.UsedAsType == FlowCorrelationEntryPointType.Both));
				
				//This handles the deprecated flow corr type where source does not match the plugin EP that Packagename
				if (entryPoint == null)
				{
					// Same source-based fallback as the builtin one, applied to the configured
					// service's kernel-executable plugins.
					var builtinPlugins = _configuredPluginService.Plugins
						.Where(plugin => string.Compare(plugin.DisplayName, correlationSource, StringComparison.OrdinalIgnoreCase) == 0 && 
						                 plugin.PluginType == PluginType.KernelExecutable).ToList();
					if(builtinPlugins.Any())
						foreach (Plugin plugin in builtinPlugins)
						{
							var entryPoints2 = GetFlowCorrelationEntryPoints(plugin.EntryPoints);
							
							entryPoint = entryPoints2.FirstOrDefault(x =>
								string.Compare(x.DisplayName, correlation, StringComparison.OrdinalIgnoreCase) == 0 &&
								(x.UsedAsType == usedAsType || x.UsedAsType == FlowCorrelationEntryPointType.Both));
							
							if (entryPoint != null)
								break;
						}
				}
			}

			// No match in any pass is an error; the message picks one of two texts depending on
			// whether the vertical type was requested, and includes the correlation name.
			if (entryPoint == null)
			{
				throw new InvalidOperationException(string.Format(vn08u7fuhl0t4hb5wsqu95a.mf5ztghr(""), usedAsType == FlowCorrelationEntryPointType.VerticalFlowCorrelation ? vn08u7fuhl0t4hb5wsqu95a.mf5ztghr("") : vn08u7fuhl0t4hb5wsqu95a.mf5ztghr(""), correlation));
			}

			// The entry point supplies both the input lines and the final correlation name
			// returned through the out parameter.
			result.AppendLine(entryPoint.GenerateInputLines(usedAsType, out name));
		}

		return result.ToString();
	}

    /// <summary>
    /// Maps the correlation name to a SinglePhaseCorrelationsMap member by its index in
    /// FlowCorrelation.SinglePhaseCorrelations, so that list's order must match the enum's values;
    /// a name at position 0 is treated as the member with value 0.
    /// </summary>
    protected static string SingleFlowCorrelationConverter(SinglePhaseFlowCorrelation correlation)
	{
		List<string> SinglePhaseCorrelations = new List<string>(FlowCorrelation.SinglePhaseCorrelations);
		var index = SinglePhaseCorrelations.IndexOf(correlation.Correlation);
		// Names missing from the list produce an empty string rather than an exception.
		if (index == -1)
			return string.Empty;
		
		string efficiency = string.Empty;
		string name = string.Empty;
		switch ((SinglePhaseCorrelationsMap)index)
		{	
			case SinglePhaseCorrelationsMap.AGA:
					// Each case formats the factor that belongs to its own correlation; an index
					// with no case leaves both name and efficiency empty.
					efficiency = EngineHelper.Format(OperationWriter.mf5ztghr(""), correlation.AGADragFactor, false, "");
					name = SinglePhaseCorrelationsMap.AGA.ToString();
				break;
			case SinglePhaseCorrelationsMap.HAZWILL:	
					efficiency = EngineHelper.Format(OperationWriter.mf5ztghr(""), correlation.CFactor, false, "");
					name = SinglePhaseCorrelationsMap.HAZWILL.ToString();	
				break;
			case SinglePhaseCorrelationsMap.PANA:		
					efficiency = EngineHelper.Format(OperationWriter.mf5ztghr(""), correlation.PanHandleAEfficiency, false,"");
					// The two Panhandle variants take their output names from fixed strings
					// instead of the enum member name.
					name = OperationWriter.mf5ztghr("");
				break;
			case SinglePhaseCorrelationsMap.PANB:		
	                efficiency = EngineHelper.Format(OperationWriter.mf5ztghr(""), correlation.PanHandleBEfficiency, false, "");
	                name = OperationWriter.mf5ztghr("");	
				break;
			case SinglePhaseCorrelationsMap.WEYMOUTH:		
	                efficiency = EngineHelper.Format(OperationWriter.mf5ztghr(""), correlation.WeymouthEfficiency, false, "");
					name = SinglePhaseCorrelationsMap.WEYMOUTH.ToString();
				break;
			case SinglePhaseCorrelationsMap.CULSMITH:		
					// This correlation writes a fixed efficiency text instead of a factor from the
					// model.
					efficiency = OperationWriter.mf5ztghr("");
					name = SinglePhaseCorrelationsMap.CULSMITH.ToString();
				break;
			case SinglePhaseCorrelationsMap.MOODY:			
					// Only the name is set here, so the efficiency argument stays empty.
					name = SinglePhaseCorrelationsMap.MOODY.ToString();
				break;
		}
		// Name and efficiency are combined into one formatted entry, even when one or both are
		// empty.
		return string.Format(OperationWriter.mf5ztghr(""), name, efficiency);
	}
}
