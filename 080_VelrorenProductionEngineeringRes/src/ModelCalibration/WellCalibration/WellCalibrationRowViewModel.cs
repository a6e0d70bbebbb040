/*
 * Base for one row of well calibration result cells. The constructor takes a map from property
 * name to property description, derives the row's measurement and unit converter from the first
 * entry, then builds one cell per entry. Entries named in the derived class's DiffPropertiesMap
 * become difference cells built from two other entries, and a NaN Normalized cell is added when
 * the map has none. OnViewModelsPopulated then lets the derived row finish setup. Unit changes are
 * passed on to every cell.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
    public abstract class WellCalibrationRowViewModel : DisplayUnitViewModel
    {
        private readonly string? _measurement;
        protected Dictionary<string, WellCalibrationResultCellViewModel> ViewModelsMap { get; } = new();

        /// <summary>
        /// Maps a cell key to the two keys whose values it compares; each array needs at least two
        /// entries. It is read from the base constructor, before the derived constructor body runs,
        /// so it must not depend on fields set there.
        /// </summary>
        protected abstract Dictionary<string, string[]> DiffPropertiesMap { get; }

        protected WellCalibrationRowViewModel(Dictionary<string, WellCalibrationPropertyDescription> valuesMap, string rowLabel)
        {
            Title = rowLabel;
            // Every cell shares the measurement of the first entry in enumeration order; an empty
            // map falls back to "Dimensionless".
            _measurement = valuesMap.Any() ? valuesMap.First().Value.Measurement : "Dimensionless";
            UnitConverter = UnitConverter = OceanUnitConverterProvider.GetOceanUnitConverter(_measurement);
            
            PopulateViewModels(valuesMap);
        }

        private void PopulateViewModels(Dictionary<string, WellCalibrationPropertyDescription> valuesMap)
        {
            foreach (var kvp in valuesMap)
            {
                if (DiffPropertiesMap.TryGetValue(kvp.Key, out string[]? keys))
                {
                    // If either source key is missing, no cell is created for this difference key,
                    // so GetViewModel later returns null for it.
                    if (valuesMap.TryGetValue(keys[0], out var model1) && valuesMap.TryGetValue(keys[1], out var model2))
                    {
                        ViewModelsMap[kvp.Key] = RegisterContent(new WellCalibrationResultCellViewModel(model1.DoubleValue, model2.DoubleValue, this));
                    }
                }
                else
                {
                    ViewModelsMap[kvp.Key] = RegisterContent(new WellCalibrationResultCellViewModel(kvp.Value.DoubleValue, this));
                }
            }

            // Every row ends up with a Normalized cell; when the input has no such entry, a NaN
            // placeholder fills it.
            if (Normalized == null)
            {
                ViewModelsMap[CoreStrings.WellCalibrationTestResultNormalized] = RegisterContent(new WellCalibrationResultCellViewModel(double.NaN, this));
            }
            OnViewModelsPopulated();
        }

        /// <summary>
        /// Called from the base constructor once all cells exist, so derived overrides also run
        /// before the derived constructor body.
        /// </summary>
        protected abstract void OnViewModelsPopulated();

        public override string Title { get; }

        public override string Measurement => _measurement;

        protected override OceanUnitConverter UnitConverter { get; }

        protected WellCalibrationResultCellViewModel? GetViewModel(string key)
        {
            return ViewModelsMap.TryGetValue(key, out var viewModel) ? viewModel : null;
        }

        protected override void OnUnitsChanged()
        {
            // Each cell is told to recompute its displayed value for the new unit.
            foreach (var vm in ViewModelsMap.Values)
            {
                vm.OnUnitChanged();
            }
        }

        public WellCalibrationResultCellViewModel? Normalized
        {
            get
            {
                return GetViewModel(CoreStrings.WellCalibrationTestResultNormalized);
            }
        }

        /// <summary>
        /// Left null here and set by derived rows.
        /// </summary>
        public WellCalibrationResultCellViewModelNormalizedDiff? NormalizedDiff { get; protected set; }
    }
}
