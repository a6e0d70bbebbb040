/*
 * Builds the series for a black-oil calibration plot (measured test data, untuned curves and, when
 * retuning is needed, tuned curves) and generates example test data for a fluid. GetData turns the
 * fluid into an engine fluid object and passes it, the calibration's test points and its test
 * temperature to GetPsPlotData once per series type. GetPsPlotData gets its temperature set from
 * GetTemperatures and copies the test points with ConvertToTuningDataPoints. The engine fluid
 * service is looked up on first use and kept in a field. Failures are logged and yield empty or
 * partial results rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PipesimCSLink;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces.CalibrationPlot;

namespace Velroren.Production.Simulation.Components.BlackOilCalibration
{
  public class BlackOilCalibrationDataService : IBlackOilCalibrationDataService
  {
    private IPsBlackOilFluidService _psBlackOilFluidService;
    /// <summary>
    /// Fixed plot temperatures in kelvin; GetTemperatures inserts the test temperature between the
    /// second and third entries.
    /// </summary>
    private readonly List<double> Temperatures = new List<double>
    {
      333.15,353.15, 393.15,413.15
    };

    public IEnumerable<IPsPlotData> GetData(IBlackOilFluid fluid)
    {
      // Only a SinglePointCalibration can be plotted; any other calibration type gives an empty
      // result.
      var calibration = fluid.CalibrationData as SinglePointCalibration; //BlackOilCalibration only should have this
      if (null == calibration)
        return Enumerable.Empty<IPsPlotData>();

      var pointList = calibration.TestDataPoints.ToList();
      var testTemperature = calibration.TestTemperature;
      var singlePointCalibration = fluid.CalibrationData as SinglePointCalibration;
      var data = new List<IPsPlotData>();
      String correlatedGfa = string.Empty;
      // When the calibration is flagged for retuning, a tuned GFA string is requested; if it comes
      // back blank, the tuned series below are skipped and the untuned fluid also supplies the
      // test-data series.
      if (calibration.NeedToReTune)
      {
        var blackOilTuningService = ServiceDirectory.GetService<IBlackOilTuningService>();
        correlatedGfa = blackOilTuningService.GetTunedGfa(fluid);
        if(StringHelper.IsEmptyOrWhiteSpace(correlatedGfa))
          NuLogger.Error("Was not able to get a valid gfa from tuned fluid");
      }

      try
      {
        // An engine fluid is built from the black-oil blob of the untuned fluid and is disposed at
        // the end of the block.
        using (var psBlackOilFluid = this.PsBlackOilFluidService.GetNewInstanceWithAction(psFluid =>
          {
            psFluid.Blob = BlackOilPSFluid.BlobFromBlackOil((BlackOilFluid)fluid, null);
          }))
        {
          // Test data is drawn from the untuned fluid only when there is no tuned GFA, and here
          // without a bubble point.
          if (StringHelper.IsEmptyOrWhiteSpace(correlatedGfa) && calibration.HasValidCalibrationTestData)
          {
            data.AddRange(GetPsPlotData(psBlackOilFluid,
              singlePointCalibration, pointList, testTemperature,
              CalibrationPlotTuningType.TestData, false));
          }
          // The untuned series is always added while this first engine fluid exists.
          data.AddRange(GetPsPlotData(psBlackOilFluid,
           singlePointCalibration, pointList, testTemperature,
            CalibrationPlotTuningType.UnTuned));
        }
        // With a tuned GFA, a second engine fluid built from it supplies both the test-data series
        // (with bubble point, by default) and the tuned series.
        if (!StringHelper.IsEmptyOrWhiteSpace(correlatedGfa))
        {
          using (var psBlackOilFluid = PsBlackOilFluidService.GetNewInstanceWithGfaAndDeadOilViscosityData(correlatedGfa, fluid))
          {
            data.AddRange(GetPsPlotData(psBlackOilFluid, singlePointCalibration,
              pointList, testTemperature, CalibrationPlotTuningType.TestData));
            data.AddRange(GetPsPlotData(psBlackOilFluid, singlePointCalibration,
              pointList, testTemperature,  CalibrationPlotTuningType.Tuned));
          }
        }
      }
      catch (Exception ex)
      {
        NuLogger.Error("Generating plot line failed", ex);
        ContextCoreLogger.Error("Failed to get calibration plot data points", ((BlackOilFluid)fluid).MultiPointContextName);
      }

      // Series whose plot type is Unset are dropped.
      return data.Where(p => p.PlotType != TuningPlotType.Unset);
    }

    /// <summary>
    /// Returns a new five-entry list and leaves the base list unchanged. For a test temperature of
    /// 363.15 the result is 333.15, 353.15, 363.15, 393.15, 413.15; a NaN input is replaced by
    /// 373.15, so index 2 is always the test temperature.
    /// </summary>
    public IEnumerable<double> GetTemperatures(double testDataTemperature)
    {
      var temperatures = new List<double>(Temperatures);
      if (DataHelper.IsNaN(testDataTemperature))
        testDataTemperature = 373.15;
      temperatures.Insert(2, testDataTemperature);
      return temperatures;
    }

    /// <summary>
    /// Throws if the calibration is not a SinglePointCalibration, and returns an empty sequence if
    /// generation fails.
    /// </summary>
    public IEnumerable<TestDataPoint> GetGeneratedTestData(IBlackOilFluid fluid, double testDataTemperature)
    {
      var calibration = fluid.CalibrationData;
      var singlePointCalibration = calibration as SinglePointCalibration; //BlackOilCalibration only should have this
      if (null == singlePointCalibration)
        throw new ArgumentNullException();

      if (DataHelper.IsNaN(testDataTemperature))
      {
        // A NaN temperature is replaced by 373.15 on the calibration itself, inside a transaction,
        // before the generator is constructed from the fluid.
        TransactionHelper.InsideTransaction(singlePointCalibration, transaction =>
        {
          singlePointCalibration.TestTemperature = 373.15;
        });
      }

      try
      {
        var pointCreator = new TestDataPointGenerator(fluid);
        return pointCreator.RandomizedTestDataPoints;
      }
      catch (Exception ex)
      {
        NuLogger.Error("Generating example fluid test data failed", ex);
        ContextCoreLogger.Error("Failed to generate example fluid test data", ((BlackOilFluid)fluid).MultiPointContextName);
      }
      return Enumerable.Empty<TestDataPoint>();
    }

    /// <summary>
    /// Produces one kind of series from the engine fluid; errors are logged and give an empty
    /// result.
    /// </summary>
    private IEnumerable<IPsPlotData> GetPsPlotData(IPsBlackOilFluid ptsBlackOil,SinglePointCalibration calibrationData,
      IEnumerable<IPsTuningDataPoint> tuningPoints, double testTemperature, CalibrationPlotTuningType dataType, bool isBubblePointNeeded=true)
    {
      try
      {
        bool isDead = calibrationData.CalibrationFluidType == CalibrationFluidType.Dead;

        var allTemperatures = GetTemperatures(testTemperature).ToArray();
        // Every point is stamped with index 2 of the temperature list, i.e. the test temperature
        // after any NaN replacement.
        var usedTuningPoints = ConvertToTuningDataPoints(tuningPoints, allTemperatures[2], calibrationData.UseOilDensity);
        switch (dataType)
        {
          case CalibrationPlotTuningType.Tuned:
            {
              List<IPsPlotData> tunedData = ptsBlackOil.GetTuningPlotData(usedTuningPoints,
                TuningLineType.AfterTuning, allTemperatures.ToList(), isDead);
              if (tunedData == null || tunedData.Count < 1 || !tunedData.Any(p=>p.Lines.Count>0))
                NuLogger.Error("Was not able to get a valid plot series from tuned fluid");
              return tunedData;
            }
          case CalibrationPlotTuningType.TestData:
            {
              var plotData = ptsBlackOil.GetTuningInputPlotData(usedTuningPoints,
                TuningLineType.Experimental, isDead, isBubblePointNeeded);
              // Each line of the experimental series is tagged with the test temperature as passed
              // in.
              SetTuningTemperature(testTemperature, plotData);
              return plotData;
            }
          case CalibrationPlotTuningType.UnTuned:
            {
              // If every calibration factor equals one, the untuned curve is drawn at all five
              // temperatures; otherwise only at the test temperature.
              var calibrationTemperatures = calibrationData.AllCalibrationFactorsAreOne ? 
                allTemperatures : new[] { allTemperatures[2] };

              var untunedData = ptsBlackOil.GetTuningPlotData(usedTuningPoints,
                TuningLineType.BeforeTuning, calibrationTemperatures.ToList(), isDead);
              return untunedData;
            }
          default:
            throw new ArgumentOutOfRangeException("dataType", dataType, null);
        }
      }
      catch (Exception ex)
      {
        NuLogger.Error("Generating plot data failed", ex);
        ContextCoreLogger.Error("Failed to get calibration plot data points", "Calibration plot");
      }
      return Enumerable.Empty<IPsPlotData>();
    }

    private static void SetTuningTemperature(double testTemperature, List<IPsPlotData> plotDataList)
    {
      foreach (var plotData in plotDataList)
      {
        foreach (var lineData in plotData.Lines)
          lineData.TuningTemperature = testTemperature;
      }
    }

    /// <summary>
    /// Copies the pressure, GOR, gas and oil properties of each point and replaces its temperature
    /// with the given one.
    /// </summary>
    private static List<PsTuningDataPoint> ConvertToTuningDataPoints(IEnumerable<IPsTuningDataPoint> tuningPoints,
      double testTemperature, bool isDensity)
    {
      var plotDataPoints = new List<PsTuningDataPoint>();
      foreach (var point in tuningPoints)
      {
        var newPoint = new PsTuningDataPoint
          {
            Pressure = point.Pressure,
            GOR = point.GOR,
            GasViscosity = point.GasViscosity,
            GasZFactor = point.GasZFactor,
            OilViscosity = point.OilViscosity,
            Temperature = testTemperature
          };
        // A point carries either oil density or oil formation volume factor, never both, depending
        // on the calibration's density setting.
        if (isDensity)
          newPoint.OilDensity = point.OilDensity;
        else
          newPoint.OilFVF = point.OFVF;
        plotDataPoints.Add(newPoint);
      }
      return plotDataPoints;
    }

    /// <summary>
    /// The service is resolved on first access and reused afterwards.
    /// </summary>
    private IPsBlackOilFluidService PsBlackOilFluidService => _psBlackOilFluidService ??
      (_psBlackOilFluidService = ServiceDirectory.GetService<IPsBlackOilFluidService>());

    private enum CalibrationPlotTuningType
    {
      TestData,
      Tuned,
      UnTuned
    }

    private const double ToKelvinFactor = 273.15;
    private const double DefaultTemperatureReplacement = 373.15; //100 C
  }
}
