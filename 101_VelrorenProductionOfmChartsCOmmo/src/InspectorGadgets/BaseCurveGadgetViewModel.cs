// Written for this build: the first commit's curve panels (099, 100, 102, 103, 105, 107, 108) derive
// from this class of the chart common library but no part holds it. Only the members that they
// call. Partial, so a chart part may add what only it needs in its own file.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.InspectorGadgets
{
    /// <summary>
    /// Base of the inspector panels of a picked curve. The Style group of a curve depends on its
    /// dimensions (colour, shape, size by ...): while a panel shows a curve, a change of the curve's
    /// dimensions has the panel rebuild its Style group (RecreateStyleGroup) in place.
    /// </summary>
    public abstract partial class BaseCurveGadgetViewModel : AnalysisPropertyGadgetViewModel
    {
        private DimensionsViewModel currentDimensionsViewModel;

        protected DimensionsViewModel CurrentDimensionsViewModel
        {
            get { return currentDimensionsViewModel; }
            set
            {
                if (currentDimensionsViewModel != null)
                {
                    currentDimensionsViewModel.PropertyChanged -= DimensionsOnPropertyChanged;
                }
                currentDimensionsViewModel = value;
                if (currentDimensionsViewModel != null)
                {
                    currentDimensionsViewModel.PropertyChanged += DimensionsOnPropertyChanged;
                }
            }
        }

        private void DimensionsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RegisterCallBack(RebuildStyleGroup);
        }

        private void RebuildStyleGroup()
        {
            ReplaceGroup(RecreateStyleGroup());
        }

        /// <summary>
        /// The curve's Style group built again for its current settings; null for none.
        /// </summary>
        internal virtual GroupItem RecreateStyleGroup()
        {
            return null;
        }


        /// <summary>
        /// The group of a curve's variable, titled with its name and titleSuffix (so one variable
        /// gives one group whatever role it plays): its units, its multiplier (the variable's own, or
        /// one the user picks) and, with showFillType, how gaps in its data are filled. A change
        /// rebuilds the chart's data. Null when there is no valid variable.
        /// </summary>
        public static GroupItem CreateEnhancedVariableGroup(IRebuildSeriesData chart, ContainerVariableViewModel variable,
            string uniqueName, bool isOpen = false, string titleSuffix = "", bool showFillType = false)
        {
            if (variable == null || !variable.HasVariable)
            {
                return null;
            }

            var group = new GroupItem(variable.FullDisplayName + titleSuffix, uniqueName);
            group.Properties.Add(new BasicValueItem<string>("Units", variable.DisplayUnitsWithMultiplierName));

            var workspace = OfmServices.WorkspaceFacade;
            if (workspace != null)
            {
                var multiplier = new CompoundValues<string>(
                    workspace.GetMultiplierDisplayName(variable.DefaultMultiplier),
                    workspace.GetMultiplierDisplayName(variable.CustomMultiplier ?? variable.DefaultMultiplier),
                    variable.IsDefaultMultiplier);
                group.Properties.Add(new CompoundValueItemWithSelectionList("Multiplier", multiplier,
                    workspace.GetMultiplierDisplayNames().ToList())
                {
                    SaveCustomValue = name =>
                    {
                        variable.CustomMultiplier = workspace.GetMultiplierFromDisplayName(name);
                        chart?.FullRebuild();
                    },
                    SaveDefault = isDefault =>
                    {
                        variable.IsDefaultMultiplier = isDefault;
                        chart?.FullRebuild();
                    }
                });
            }

            if (showFillType)
            {
                group.Properties.Add(new BasicValueItem<string>("Fill Type", variable.FillType)
                {
                    Save = fillType =>
                    {
                        variable.UpdateFillTypeFromString(fillType);
                        chart?.RebuildSeriesData();
                    }
                });
            }

            group.IsOpen = isOpen;
            return group;
        }

        /// <summary>
        /// A read-only list of a curve's X/Y pairs.
        /// </summary>
        protected GroupItem CreateXyPairGroup(IEnumerable<KeyValuePair<string, string>> xyPairs, string uniqueName)
        {
            var group = new GroupItem("XY Pairs", uniqueName);
            group.Properties.Add(new ValueItemWithReadonlyKeyValueList<string, string>("XY Pairs", xyPairs));
            return group;
        }
    }
}
