/*
 * Presents the first Arps segment of a type well result as flat properties beside the result's own
 * data. It builds a fresh base view model from the wrapped view model's Model, so segments are
 * re-created from that model rather than shared. Name, RegressionMethod, Duration and the Arps_
 * values and units are read from the first segment. The one exception is Arps_di_unit, which comes
 * from the plugin manager facade's decline rate type.
 */
using System;
using System.Linq;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using static Velroren.Production.Ofm.Common.OfmServices;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class TypeWellResultAdapterViewModel : TypeWellResultViewModel
    {
        private readonly ArpsResultSegmentViewModel _firstSegmentViewModel;
        private readonly TypeWellMetaDataViewModel _metaDataViewModel;

        public TypeWellResultAdapterViewModel(TypeWellMetaDataViewModel metaDataViewModel, TypeWellResultViewModel viewModel)
        :base(viewModel.Model)
        {
            _metaDataViewModel = metaDataViewModel;
            // Base segments are created as ArpsResultSegmentViewModel, so the cast yields the
            // first segment whenever the model has one.
            _firstSegmentViewModel = Segments.FirstOrDefault() as ArpsResultSegmentViewModel;
        }

        public string Name => _firstSegmentViewModel.Name;
        public string RegressionMethod => _firstSegmentViewModel.RegressionMethod.ToString();

        public DateTime Arps_ti
        {
            get => _firstSegmentViewModel.Arps_ti;
        }

        public DateTime Arps_te
        {
            get => _firstSegmentViewModel.Arps_te;
        }

        public double? Arps_b
        {
            get => _firstSegmentViewModel.Arps_b;
        }

        public double? Arps_di
        {
            get => _firstSegmentViewModel.Arps_di;
        }

        public string Arps_di_unit => PluginManagerFacade.GetDeclineRateType().ToRateUnit();

        public double? Arps_qi
        {
            get => _firstSegmentViewModel.Arps_qi;
        }

        public string Arps_qi_unit
        {
            get => _firstSegmentViewModel.Arps_qi_unit;
        }

        public double? Arps_final_rate
        {
            get => _firstSegmentViewModel.Arps_final_rate;
        }

        public string Arps_final_rate_unit
        {
            get => _firstSegmentViewModel.Arps_final_rate_unit;
        }

        public double? Arps_Res
        {
            get => _firstSegmentViewModel.Arps_Res;
        }

        public string Arps_res_unit
        {
            get => _firstSegmentViewModel.Arps_res_unit;
        }

        public double Duration => _firstSegmentViewModel.Duration;

        /// <summary>
        /// Call this after the unit settings change: the segment recomputes its units, and then
        /// bindings are told to reread the rate and unit properties listed here.
        /// </summary>
        public void UpdateUnits()
        {
            _firstSegmentViewModel.UpdateUnits();
            OnPropertyChanged("Arps_di");
            OnPropertyChanged("Arps_di_unit");
            OnPropertyChanged("Arps_qi_unit");
            OnPropertyChanged("Arps_final_rate_unit");
            OnPropertyChanged("Arps_res_unit");
        }

        /// <summary>
        /// The kept segment is disposed here, and then the base disposes the model segments and the
        /// segment view models.
        /// </summary>
        public override void Dispose()
        {
            _firstSegmentViewModel.Dispose();

            base.Dispose();
        }
    }
}
