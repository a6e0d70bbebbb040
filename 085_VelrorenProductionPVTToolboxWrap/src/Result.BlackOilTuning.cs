using System;
using System.Collections.Generic;
using NativeCommon = Velroren.PVTToolbox.Common;

namespace Velroren.Production.PVTToolboxWrapper
{
  public partial class BlackOilTuningControls
  {
    public unsafe void SetOptimizerType(string optimizerType)
    {
        Module1.SetOptimizerType(m_BlackOilTuningControls, optimizerType);
        GC.KeepAlive(this);
    }

    /// <summary>The factor range set for the property id; min and max stay as given when none was set.</summary>
    public unsafe void GetFactorRange(ref int id, ref double factorMin, ref double factorMax)
    {
        Module1.GetFactorRange(m_BlackOilTuningControls, (NativeCommon.pvtEnumBlackOilTuningFactorID)id, ref factorMin, ref factorMax);
        GC.KeepAlive(this);
    }
  }

  public partial class BlackOilTuningResults
  {
    /// <summary>Empty results, filled by the tuner.</summary>
    public unsafe BlackOilTuningResults()
    {
        NativeCommon.BlackOilTuningResults* memory = (NativeCommon.BlackOilTuningResults*)Module1.@new(24ul);
        bool constructed = false;
        try
        {
            m_BlackOilTuningResults = memory != null ? Module1.ConstructBlackOilTuningResults(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(memory, 24ul);
            }
        }
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Copies of the results of each tunable property, in the order GOR, oil FVF, oil viscosity,
    /// gas Z factor, gas viscosity; null for a property not tuned.
    /// </summary>
    public unsafe List<BlackOilTuningPropertyResults> GetPropertyResults()
    {
        var results = new List<BlackOilTuningPropertyResults>();
        for (int i = 0; i < NativeCommon.BlackOilTuningResults.NumberOfProperties; i++)
        {
            NativeCommon.BlackOilTuningPropertyResults native;
            if (Module1.GetPropertyResults(m_BlackOilTuningResults, i, &native) == null)
            {
                results.Add(null);
                continue;
            }
            try
            {
                results.Add(new BlackOilTuningPropertyResults(&native));
            }
            finally
            {
                Module1.DestroyBlackOilTuningPropertyResults(&native);
            }
        }
        GC.KeepAlive(this);
        return results;
    }
  }

  public partial class BlackOilTuningPropertyResults
  {
    /// <summary>A copy of the problems the tuning of this property reported.</summary>
    public unsafe ErrorReport GetErrorReport()
    {
        ErrorReport report = new ErrorReport(&m_BlackOilTuningPropertyResults->ErrorReport);
        GC.KeepAlive(this);
        return report;
    }

    public unsafe int GetTuningStatus()
    {
        int status = m_BlackOilTuningPropertyResults->TuningStatus;
        GC.KeepAlive(this);
        return status;
    }

    public unsafe int GetNumberOfFunctionCalled()
    {
        int calls = m_BlackOilTuningPropertyResults->NumberOfFunctionCalls;
        GC.KeepAlive(this);
        return calls;
    }
  }

  public partial class BlackOilTuner
  {
    // The indices of the tuned properties in the tuning results.
    private const int GasOilRatioResult = 0;
    private const int OilFVFResult = 1;
    private const int OilViscosityResult = 2;
    private const int GasZFactorResult = 3;
    private const int GasViscosityResult = 4;

    /// <summary>
    /// Tunes the fluid's solution gas/oil ratio to the measured values. The four lists are the
    /// points' two conditions, the measured values and their weights, one entry per point; lists
    /// of different lengths throw InvalidArgumentException.
    /// </summary>
    public void TuneGOR(BlackOilTuningControls controls, List<double> property1, List<double> property2, List<double> result, List<double> weight, ref PvtBlackOilFluid fluid, ref BlackOilTuningResults results)
    {
        Tune(GasOilRatioResult, controls, property1, property2, result, weight, fluid, results);
    }

    public void TuneOilFVF(BlackOilTuningControls controls, List<double> property1, List<double> property2, List<double> result, List<double> weight, ref PvtBlackOilFluid fluid, ref BlackOilTuningResults results)
    {
        Tune(OilFVFResult, controls, property1, property2, result, weight, fluid, results);
    }

    public void TuneOilViscosity(BlackOilTuningControls controls, List<double> property1, List<double> property2, List<double> result, List<double> weight, ref PvtBlackOilFluid fluid, ref BlackOilTuningResults results)
    {
        Tune(OilViscosityResult, controls, property1, property2, result, weight, fluid, results);
    }

    public void TuneGasZFactor(BlackOilTuningControls controls, List<double> property1, List<double> property2, List<double> result, List<double> weight, ref PvtBlackOilFluid fluid, ref BlackOilTuningResults results)
    {
        Tune(GasZFactorResult, controls, property1, property2, result, weight, fluid, results);
    }

    public void TuneGasViscosity(BlackOilTuningControls controls, List<double> property1, List<double> property2, List<double> result, List<double> weight, ref PvtBlackOilFluid fluid, ref BlackOilTuningResults results)
    {
        Tune(GasViscosityResult, controls, property1, property2, result, weight, fluid, results);
    }

    private unsafe void Tune(int property, BlackOilTuningControls controls, List<double> property1, List<double> property2, List<double> result, List<double> weight, PvtBlackOilFluid fluid, BlackOilTuningResults results)
    {
        int count = result.Count;
        if (property1.Count != count || property2.Count != count || weight.Count != count)
        {
            throw new InvalidArgumentException("The tuning points' conditions, values and weights must be lists of the same length.");
        }
        Module1.Tune(m_BlackOilTuner, controls.GetNativePointer(), property, fluid.GetNativeHandle(), results.GetNativePointer());
        GC.KeepAlive(this);
    }
  }
}
