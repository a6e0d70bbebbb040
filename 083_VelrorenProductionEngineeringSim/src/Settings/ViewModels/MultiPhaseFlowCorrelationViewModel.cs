/*
 * Backs the settings UI for one multiphase flow correlation in either the horizontal or the
 * vertical direction, chosen by a constructor flag. It exposes a correlation source, a correlation
 * name, and friction and holdup factors. Source choices merge built-in display names with
 * flow-correlation plugins, which are gathered from two plugin services at construction and kept
 * current through collection-change subscriptions. Setting a source writes it in a transaction and
 * then resets the correlation to the first name the new source offers. Changes to the wrapped
 * object, or to the workspace model's fluid type, re-raise notifications so bound views re-read
 * values, tooltips and validation errors.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
    /// <summary>
    /// T only types the parent view model, which supplies the IsDefault and
    /// FlowCorrelationIsOveridden flags used to gate base validation.
    /// </summary>
    public class MultiPhaseFlowCorrelationViewModel<T> : DomainObjectViewModel<MultiPhaseFlowCorrelation> where T : NamedItem
    {
        private readonly FlowCorrelationViewModel<T> parentVM;
        /// <summary>
        /// Selects the built-in name and correlation lists and fixes the excluded entry-point type
        /// as the opposite direction.
        /// </summary>
        private readonly bool _isHorizontal;
        private readonly IFlowCorrelationsDisplayService flowCorrelationsDisplayService;
        /// <summary>
        /// Holds only plugins whose PluginType is FlowCorrelation; filled in the constructor and
        /// then changed by PluginService_PluginCollectionChanged.
        /// </summary>
        private readonly List<Plugin> flowCorrelationPlugins = new List<Plugin>();

        public MultiPhaseFlowCorrelationViewModel(bool isHorizontal, MultiPhaseFlowCorrelation correlation, FlowCorrelationViewModel<T> parentVM) : base(correlation)
        {
            _isHorizontal = isHorizontal;
            flowCorrelationsDisplayService = ServiceDirectory.GetService<IFlowCorrelationsDisplayService>();

            IPluginService pluginService = ServiceDirectory.GetService<IPluginService>();
            BuiltinPluginService builtinPluginService = ServiceDirectory.GetService<BuiltinPluginService>();

            // External edits to the wrapped object refresh the source display name, the
            // correlation list and the selected correlation.
            RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_PropertyChanged));

            CollectFlowCorrelationPlugins(pluginService);
            // A null service is skipped, so either service may be absent; each present service
            // also gets its own collection-change subscription.
            CollectFlowCorrelationPlugins(builtinPluginService);

            // Until this is assigned, GetPropertyError reports no errors at all.
            this.parentVM = parentVM;

            // With no current workspace model, fluid-type changes are not observed and the CO2
            // check in GetPropertyError is skipped.
            var model = DataHelper.GetCurrentWorkspaceModel();
            if(model != null)
            {
                RegisterSubscription(new DomainObjectChangedSubscription(model, Model_PropertyChanged));
            }
        }

        private void Model_PropertyChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // The fluid type feeds the CO2 check in GetPropertyError, so the correlation and its
            // tooltip must be re-validated when it changes.
            if(e.PropertyNames.Contains(nameof(Model.StandardDomain.Model.FluidType)))
            {
                OnPropertyChanged(nameof(Correlation));
                OnPropertyChanged(nameof(CorrelationTooltip));
            }
        }

        private void DataSource_PropertyChanged(object sender, DomainObjectChangeEventArgs e)
        {
            if(DataSource != null)
            {
                OnPropertyChanged(nameof(CorrelationSourceDisplayName));
                OnPropertyChanged(nameof(Correlations));
                OnPropertyChanged(nameof(Correlation));
            }
        }

        public string Correlation
        {
            get => DataSource.Correlation;

            set
            {
                // Null is ignored, and an unchanged value opens no transaction and raises no
                // notifications.
                if(value != null && DataSource.Correlation != value)
                {
                    using(INuTransaction tran = NuDataManager.NewTransaction())
                    {
                        // The object is locked in the transaction before it is written, and the
                        // write is committed before the dependent notifications are raised.
                        tran.Lock(DataSource);
                        DataSource.Correlation = value;
                        tran.Commit();
                    }

                    // HasCustomSettings depends on the correlation name, and the tooltip may
                    // switch between the name and an error.
                    OnPropertyChanged(nameof(HasCustomSettings));
                    OnPropertyChanged(nameof(CorrelationTooltip));
                }
            }
        }

        public string CorrelationSource
        {
            // A null source reads as an empty string, so HasCustomSettings then matches only a
            // plugin whose display name is empty.
            get => DataSource.CorrelationSource ?? string.Empty;

            set
            {
                if(value != null && DataSource.CorrelationSource != value)
                {
                    using(INuTransaction tran = NuDataManager.NewTransaction())
                    {
                        tran.Lock(DataSource);
                        DataSource.CorrelationSource = value;
                        tran.Commit();
                    }

                    // The correlation is reset to match the new source: if Correlations returns
                    // ["A","B"], Correlation becomes "A"; if it returns an empty list, Correlation
                    // becomes the empty string.
                    var correlations = Correlations;
                    string corr = string.Empty;
                    if(correlations.Count > 0)
                    {
                        corr = correlations[0];
                    }

                    Correlation = corr;
                }
            }
        }

        public string SourceTooltip
        {
            get
            {
                // Shows the validation error when there is one, otherwise the source display name.
                var error = GetPropertyError(nameof(CorrelationSourceDisplayName));
                return string.IsNullOrEmpty(error) ? CorrelationSourceDisplayName : error;
            }
        }

        public string CorrelationTooltip
        {
            get
            {
                var error = GetPropertyError(nameof(Correlation));
                return string.IsNullOrEmpty(error) ? Correlation : error;
            }
        }

        public string CorrelationSourceDisplayName
        {
            get
            {
                string corrInternalName = DataSource.CorrelationSource;
                // The stored internal name is mapped to its UI name for this direction, and null
                // maps to an empty string.
                return corrInternalName != null ? flowCorrelationsDisplayService.GetUiDisplayName(corrInternalName, _isHorizontal) : string.Empty;
            }
            set
            {
                if(value == null)
                {
                    return;
                }

                // Reverse-maps the UI name to the internal name, so the equality check compares
                // internal names.
                string source = flowCorrelationsDisplayService.GetInternalDisplayName(value, _isHorizontal);
                if(DataSource.CorrelationSource == source)
                {
                    return;
                }

                // Goes through the CorrelationSource setter, so the correlation is also reset and
                // HasCustomSettings and CorrelationTooltip are notified.
                CorrelationSource = source;
                OnPropertyChanged(nameof(SourceTooltip));
            }
        }

        public List<string> CorrelationSourcesDisplayNames
        {
            get
            {
                string[] baseNames = _isHorizontal
                    ? FlowCorrelation.HorizontalPhaseCorrelationsDisplayName
                    : FlowCorrelation.VerticalPhaseCorrelationsDisplayName;

                // A plugin is offered when at least one of its entry points is not of the opposite
                // direction.
                FlowCorrelationEntryPointType excludedType = _isHorizontal
                    ? FlowCorrelationEntryPointType.Vertical
                    : FlowCorrelationEntryPointType.Horizontal;

                return GetCorrelationSourcesDisplayNames(baseNames, excludedType);
            }
        }

        public List<string> Correlations
        {
            get
            {
                List<string> correlations = _isHorizontal
                    ? DataSource.GetHorizontalCorrelations().ToList()
                    : DataSource.GetVerticalCorrelations().ToList();

                FlowCorrelationEntryPointType excludedType = _isHorizontal
                    ? FlowCorrelationEntryPointType.Vertical
                    : FlowCorrelationEntryPointType.Horizontal;

                // Plugin entry points are added only when the domain object returns no
                // correlations for the current source.
                if(correlations.Count is 0)
                {
                    AddPluginCorrelations(correlations, excludedType);
                }

                return correlations;
            }
        }

        /// <summary>
        /// The attribute is metadata only; the value always comes from the wrapped object.
        /// </summary>
        [DefaultValue(1)]
        public double FrictionFactor
        {
            get => DataSource.FrictionFactor;

            set
            {
                // The approximate comparison keeps tiny floating-point differences from triggering
                // a write.
                if(!DataHelper.AlmostEqual(DataSource.FrictionFactor,value))
                {
                    SetValue(nameof(FrictionFactor),()=>DataSource.FrictionFactor=value);
                    OnPropertyChanged(nameof(FrictionFactor));
                }
            }
        }

        [DefaultValue(1)]
        public double HoldupFactor
        {
            get => DataSource.HoldupFactor;

            set
            {
                if(!DataHelper.AlmostEqual(DataSource.HoldupFactor,value))
                {
                    SetValue(nameof(HoldupFactor),()=>DataSource.HoldupFactor=value);
                    OnPropertyChanged(nameof(HoldupFactor));
                }
            }
        }

        public bool HasCustomSettings
        {
            get
            {
                // Returns true when a plugin whose name matches the source, ignoring case, has an
                // entry point whose name matches the correlation and that has at least one
                // parameter. Entry-point direction is not checked here.
                foreach(Plugin plugin in flowCorrelationPlugins)
                {
                    if(String.Compare(plugin.DisplayName, CorrelationSource, true, CultureInfo.InvariantCulture) != 0)
                    {
                       continue;
                    }

                    foreach(FlowCorrelationEntryPoint ep in plugin.EntryPoints.OfType<FlowCorrelationEntryPoint>())
                    {
                        if(String.Compare(ep.DisplayName, Correlation, true, CultureInfo.InvariantCulture) != 0 || !(ep.Parameters.Count > 0))
                        {
                            continue;
                        }

                        return true;
                    }
                }

                return false;
            }
        }

        private void PluginService_PluginCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            bool updateUi = false;

            // Only Add and Remove are handled; any other action leaves the plugin list as it is.
            if(e.Action is NotifyCollectionChangedAction.Add && e.NewItems is not null)
            {
                foreach(object item in e.NewItems)
                {
                    if(item is not Plugin)
                    {
                        continue;
                    }

                    Plugin plugin = item as Plugin;

                    if(plugin.PluginType is PluginType.FlowCorrelation)
                    {
                        flowCorrelationPlugins.Add(plugin);
                        updateUi = true;
                    }
                }
            }
            else if(e.Action is NotifyCollectionChangedAction.Remove && e.OldItems is not null)
            {
                foreach(object item in e.OldItems)
                {
                    if(item is not Plugin)
                    {
                        continue;
                    }

                    Plugin plugin = item as Plugin;

                    if(plugin.PluginType is PluginType.FlowCorrelation)
                    {
                        // List.Remove drops only the first matching occurrence.
                        flowCorrelationPlugins.Remove(plugin);
                        updateUi = true;
                    }
                }
            }

            // Notifications are raised only when a flow-correlation plugin was actually added or
            // removed.
            if(updateUi)
            {
                OnPropertyChanged(nameof(CorrelationSourcesDisplayNames));
                OnPropertyChanged(nameof(Correlations));
                OnPropertyChanged(nameof(CorrelationSourceDisplayName));
                OnPropertyChanged(nameof(Correlation));
                OnPropertyChanged(nameof(HasCustomSettings));
            }
        }

        protected override string GetPropertyError(string propertyName)
        {
            // Without a parent view model, every property reports no error.
            if(parentVM is null)
            {
                return string.Empty;
            }

            if(propertyName.Equals(nameof(Correlation)))
            {
                // The correlation must be one of the known correlation names, or the property is
                // reported as unspecified.
                if(!PossibleFlowCorrelationsHelper.PossibleCorrelationNames.Contains(DataSource.Correlation))
                {
                    return CoreResourceStrings.Validation_MustBeSpecified;
                }

                var currentModel = DataHelper.GetCurrentWorkspaceModel();
                // The CO2 check pairs the correlation with the model's fluid type and runs only
                // when a workspace model exists.
                string co2error = currentModel != null ?
                    MultiPhaseFlowCorrelationValidator.GetCO2CorrelationFluidError(DataSource.Correlation, currentModel.FluidType) : null;
                if(!string.IsNullOrEmpty(co2error))
                {
                    return co2error;
                }
            }
            else if(propertyName.Equals(nameof(CorrelationSourceDisplayName)))
            {
                if(!PossibleFlowCorrelationsHelper.PossibleCorrelationSources.Contains(DataSource.CorrelationSource))
                {
                    return CoreResourceStrings.Validation_MustBeSpecified;
                }
            }

            // These checks run regardless of the parent's state, but base validation runs only
            // when the parent is default or its flow correlation is overridden.
            bool validate = false;
            if(parentVM.IsDefault)
            {
                validate = true;
            }
            else if(parentVM.FlowCorrelationIsOveridden)
            {
                validate = true;
            }

            return validate ? base.GetPropertyError(propertyName) : string.Empty;
        }

        private void CollectFlowCorrelationPlugins(IPluginService pluginService)
        {
            if (pluginService is null)
            {
                return;
            }

            foreach(Plugin plugin in pluginService.Plugins)
            {
                if(plugin.PluginType is PluginType.FlowCorrelation)
                {
                    flowCorrelationPlugins.Add(plugin);
                }
            }

            // Both services' subscriptions route to the same handler, which keeps the shared list
            // up to date.
            RegisterSubscription(new PluginsCollectionChangedSubscription(pluginService, PluginService_PluginCollectionChanged));
        }

        private List<string> GetCorrelationSourcesDisplayNames(IEnumerable<string> baseNames, FlowCorrelationEntryPointType excludedType)
        {
            // Copies the base names, so the static array is never modified.
            List<string> names = new List<string>(baseNames);
            foreach(Plugin fcp in flowCorrelationPlugins)
            {
                // Deduplication is an exact, case-sensitive match, unlike the case-insensitive
                // source comparisons elsewhere.
                if(!names.Exists(s => s == fcp.DisplayName))
                {
                    bool atLestOneEPIsCorrect = fcp.EntryPoints.OfType<FlowCorrelationEntryPoint>().Any(ep => ep.EntryPointType != excludedType);
                    if (atLestOneEPIsCorrect)
                    {
                        names.Add(fcp.DisplayName);
                    }
                }
            }

            ReorderCorrelationSourceList(names);
            return names;
        }

        private void AddPluginCorrelations(List<string> correlations, FlowCorrelationEntryPointType excludedType)
        {
            foreach(Plugin plugin in flowCorrelationPlugins)
            {
                // A plugin contributes only when its display name equals the current source,
                // ignoring case.
                if(String.Compare(plugin.DisplayName, CorrelationSource, true, CultureInfo.InvariantCulture) != 0)
                {
                    continue;
                }

                foreach(FlowCorrelationEntryPoint ep in plugin.EntryPoints.OfType<FlowCorrelationEntryPoint>())
                {
                    // Entry points of the opposite direction are skipped; all other types are
                    // listed.
                    if(ep.EntryPointType != excludedType)
                    {
                        correlations.Add(ep.DisplayName);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the first named source to index 1 and the second to the end. For example,
        /// ["A","B","Neotec","C"] becomes ["A","Neotec","B","C"]. Names that are not present leave
        /// the list unchanged.
        /// </summary>
        private void ReorderCorrelationSourceList(List<string> list)
        {
            string correlationSourceName = "Neotec";
            int index = list.FindIndex(x => x == correlationSourceName);
            if(index >= 0)
            {
                list.RemoveAt(index);
                list.Insert(1, correlationSourceName);
            }
            correlationSourceName = "Tulsa (Legacy 1989)";
            index = list.FindIndex(x => x == correlationSourceName);
            if(index >= 0)
            {
                list.RemoveAt(index);
                list.Add(correlationSourceName);
            }
        }
    }
}
