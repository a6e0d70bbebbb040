/*
 * Edits a multi-point IPR model's measured inflow points in a grid and plots them. The grid
 * collection calls InitializePoint when a row is added, which creates and commits a new data point
 * tied to this model. It calls RemovePoint when a row is removed, which deletes that point.
 * Existing points are loaded once at construction. Calculate turns the points into separate water,
 * oil and gas rate series, plots them as points against flowing bottom-hole pressure, and then
 * hands on to the base calculation.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Views.Well
{
	public class IPRModelMultiPointViewModel : IPRModelViewModel<MultiPointIPRModel>
	{
		public IPRModelMultiPointViewModel(MultiPointIPRModel model, IFluidLinkViewModel link, bool performCalculation = true) 
			: base(model, link, null, performCalculation)
		{
            // DataPoints must exist before PopuldateDataPoints runs, because that method adds to
            // it.
            this.DataPoints = new GridItemCollection<ViewModelGridItem<IPRModelDataPoint>>(ViewModel.CurrentDispatcher, this.InitializePoint, this.RemovePoint);

            this.PopuldateDataPoints();
        }

        public GridItemCollection<ViewModelGridItem<IPRModelDataPoint>> DataPoints { get; private set; }

        public override bool HasIPRCalculationBasis
        {
            get
            {
                return false;
            }
        }

        protected override void Calculate()
        {
			// Without a fluid link view model the chart is left as it was, and only the base
			// calculation runs.
			if (this.FluidLinkViewModel != null)
			{
                var parameterBhp = new NumericParameterData(CoreStrings.WellBottomHolePressureFlowing_Abbreviation, "Pressure");
                var parameterLiqRateWater = new NumericParameterData(CoreStrings.WaterFlowrate, "Liquid_Flowrate");
                var parameterLiqRateOil = new NumericParameterData(CoreStrings.OilFlowrate, "Liquid_Flowrate");
                var parameterGasRate = new NumericParameterData(CoreStrings.GasFlowrate, "Gas_Flowrate");

                foreach (var inflowDataModel in this.DataSource.InflowData)
                {
                    // A NaN pressure drops the whole point from all four series, which keeps them
                    // the same length and aligned by index; for example, three points with one NaN
                    // pressure give two entries in each.
                    if (double.IsNaN(inflowDataModel.BottomHoleFlowingPressure))
                    {
                        continue;
                    }

                    parameterLiqRateWater.Add(inflowDataModel.WaterFlowRate);
                    parameterLiqRateOil.Add(inflowDataModel.OilFlowRate);
                    parameterGasRate.Add(inflowDataModel.GasFlowRate);
                    parameterBhp.Add(inflowDataModel.BottomHoleFlowingPressure);
                }

                // Series are cleared before adding, so a recalculation replaces them rather than
                // stacking them; with no usable points the chart ends up empty.
                this.ChartAreaViewModel.ClearAllSeries();
				if (parameterBhp.Count > 0)
                {
                    // Each rate is plotted only if HasValidValues holds for it, and each is
                    // plotted against the same pressure series.
                    if (parameterLiqRateWater.HasValidValues)
                    {
                        this.ChartAreaViewModel.AddSeries(
                            parameterLiqRateWater.Parameter.Name,
                            parameterBhp,
                            parameterLiqRateWater,
                            SeriesStyleType.Point);
                    }

                    if (parameterLiqRateOil.HasValidValues)
					{
                        this.ChartAreaViewModel.AddSeries(
                            parameterLiqRateOil.Parameter.Name,
							parameterBhp,
                            parameterLiqRateOil,
                            SeriesStyleType.Point);
                    }

                    if (parameterGasRate.HasValidValues)
					{
                        this.ChartAreaViewModel.AddSeries(
                            parameterGasRate.Parameter.Name,
							parameterBhp,
                            parameterGasRate,
                            SeriesStyleType.Point);
                    }
                }
            }

			base.Calculate();
		}

        private void InitializePoint(ViewModelGridItem<IPRModelDataPoint> item)
        {
            IPRModelDataPoint result = null;
            // Creation and linking happen in one transaction, which locks the model and its inflow
            // collection before the new point is added.
            using (var trans = NuDataManager.NewTransaction())
            {
                var workspaceModel = DataHelper.GetCurrentWorkspaceModel();
                var facadeFactory = ServiceDirectory.GetService<IDomainObjectHost>();
                trans.Lock(this.DataSource, this.DataSource.InflowData);
                result = IPRModelDataPointAccessor.GetFacadeAccessor(facadeFactory).Create(workspaceModel.DataSource);
                // Setting CompletionModel ties the new point to this model before the commit.
                result.CompletionModel = this.DataSource;
                trans.Commit();
            }

            // The committed point is shown in the grid row through a property bag view model
            // passed to RegisterContent.
            item.ViewModel = base.RegisterContent(new DomainObjectPropertyBagViewModel<IPRModelDataPoint>(result));
        }

        private void RemovePoint(ViewModelGridItem<IPRModelDataPoint> item)
        {
            var point = item.Data;
            using (var trans = NuDataManager.NewTransaction())
            {
                // The point itself is locked along with the model and its collection before it is
                // deleted.
                trans.Lock(this.DataSource, this.DataSource.InflowData, point);
                FacadeAccessor.Delete(point);
                trans.Commit();
            }
        }

        private void PopuldateDataPoints()
        {
            // A null InflowData leaves the grid empty rather than failing.
            if (this.DataSource.InflowData != null)
            {
                foreach (var point in this.DataSource.InflowData)
                {
                    var item = new ViewModelGridItem<IPRModelDataPoint>(new DomainObjectPropertyBagViewModel<IPRModelDataPoint>(point));
                    this.DataPoints.Add(item);
                }
            }
        }
    }
}
