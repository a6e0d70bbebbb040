/*
 * Builds, once per process, a lookup table from simulation node result identifiers to
 * ResultVariableInfo descriptors, holding each result's primary and alternative forms, display
 * name, short name, time-series variable name and a boolean flag. InitializeNodeResultVarMap fills
 * a local dictionary under a lock by calling AddNodeVariable for each entry, then stores it in the
 * static nodeResultVarMap. AddNodeVariable wraps its arguments in a ResultVariableInfo and adds it
 * keyed by the result identifier, so every identifier may appear only once.
 */
#region
using System.Collections.Generic;
#endregion

// ReSharper disable once CheckNamespace
// ReSharper disable once MemberCanBePrivate.Global

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

public partial class ResultMapping : ResultConstants
{
    /// <summary>
    /// Lazily creates the node result map; callers can invoke it repeatedly, and after the first
    /// successful run it returns without doing any work.
    /// </summary>
    private static void InitializeNodeResultVarMap()
    {
        // Checking inside the lock means two threads arriving together cannot both build and
        // assign the map; the second one sees the non-null value and leaves.
        lock (s_syncRoot05)
        {
            if (nodeResultVarMap != null)
                return;

            // Entries go into a local dictionary first, so the shared field never points to a
            // half-filled map while the entries are being added.
            var vars = new Dictionary<string, ResultVariableInfo>();

            // Argument order is result id, primary form, alternative form, name, short name,
            // time-series variable name, flag. Here the same constant serves as id, primary form
            // and time-series name, and the alternative form is empty.
            AddNodeVariable(OV_Pressure_Out, OV_Pressure_Out, string.Empty, CoreResourceStrings.OV_Pressure_Out,
                CoreResourceStrings.OV_Pressure_Out_SN, OV_Pressure_Out, true, vars);
            AddNodeVariable(OV_Temperature_Out, OV_Temperature_Out, string.Empty, CoreResourceStrings.OV_Temperature_Out,
                CoreResourceStrings.OV_Temperature_Out, OV_Temperature_Out, true, vars);
            // This entry is the one of the first six with a non-empty alternative form, the Bcpd
            // constant, which is also its time-series name.
            AddNodeVariable(OV_Stocktank_Liquid_Flowrate, OV_Stocktank_Liquid_Flowrate_SN, OV_Stocktank_Liquid_Flowrate_Bcpd,
                CoreResourceStrings.OV_Stocktank_Liquid_Flowrate,
                CoreResourceStrings.OV_Stocktank_Liquid_Flowrate_SN, OV_Stocktank_Liquid_Flowrate_Bcpd, true, vars);
            // The flag is true only for the first six entries, from pressure to stock-tank gas
            // flowrate; every later entry passes false.
            AddNodeVariable(OV_Stocktank_Oil_Flowrate, OV_Stocktank_Oil_Flowrate_Bcpd, string.Empty,
                CoreResourceStrings.OV_Stocktank_Oil_Flowrate,
                CoreResourceStrings.OV_Stocktank_Oil_Flowrate_SN, OV_Stocktank_Liquid_Flowrate_Bcpd, true, vars);
            AddNodeVariable(OV_Stocktank_Water_Flowrate, OV_Stocktank_Water_Flowrate_SN, string.Empty,
                CoreResourceStrings.OV_Stocktank_Water_Flowrate, CoreResourceStrings.OV_Stocktank_Water_Flowrate_SN,
                OV_Stocktank_Liquid_Flowrate_Bcpd, true, vars);
            AddNodeVariable(OV_Stocktank_Gas_Flowrate, OV_Stocktank_Gas_Flowrate_Smcd, string.Empty,
                CoreResourceStrings.OV_Stocktank_Gas_Flowrate, CoreResourceStrings.OV_Stocktank_Gas_Flowrate_SN,
                OV_Stocktank_Gas_Flowrate_Smm3d, true, vars);
            // An empty primary and alternative form is allowed; only the result id has to be
            // distinct, because it becomes the dictionary key.
            AddNodeVariable(OV_Stocktank_GOR, string.Empty, string.Empty, CoreResourceStrings.OV_Stocktank_GOR,
                CoreResourceStrings.OV_Stocktank_GOR_SN, OV_Stocktank_GOR_SCPSTBO, false, vars);
            AddNodeVariable(OV_Stocktank_WCT, string.Empty, string.Empty, CoreResourceStrings.OV_Stocktank_WCT,
                CoreResourceStrings.OV_Stocktank_WCT_SN, OV_Stocktank_WCT_PERCENT, false, vars);
            // This entry passes an empty time-series variable name, unlike the other entries,
            // which all name one.
            AddNodeVariable(OV_Enthalpy, OV_Enthalpy, string.Empty, CoreResourceStrings.Enthalpy,
                CoreResourceStrings.Enthalpy, string.Empty, false, vars);
            AddNodeVariable(OV_Flowing_Gas_Flowrate_In_Situ, OV_Flowing_Gas_Flowrate_Smcd, string.Empty,
                CoreResourceStrings.OV_Flowing_Gas_Flowrate_In_Situ,
                CoreResourceStrings.OV_Flowing_Gas_Flowrate_In_Situ_SN, OV_Flowing_Gas_Flowrate_Sm3d, false, vars);
            AddNodeVariable(OV_Flowing_Gas_Flowrate_Standard, OV_Flowing_Gas_Flowrate_Smcd, string.Empty,
                CoreResourceStrings.OV_Flowing_Gas_Flowrate_Standard,
                CoreResourceStrings.OV_Flowing_Gas_Flowrate_Standard_SN, OV_Stocktank_Gas_Flowrate_Smm3d, false,
                vars);
            AddNodeVariable(OV_Flowing_Liquid_Flowrate, OV_Flowing_Liquid_Flowrate_Rbpd, string.Empty,
                CoreResourceStrings.OV_Flowing_Liquid_Flowrate, CoreResourceStrings.OV_Flowing_Liquid_Flowrate_SN,
                OV_Flowing_Liquid_Flowrate_Sm3d, false, vars);
            // Time-series names may repeat: this flowing oil entry and the flowing water entry
            // that follows both use OV_Flowing_Liquid_Flowrate_Sm3d, as flowing liquid does.
            AddNodeVariable(OV_Flowing_Oil_Flowrate, string.Empty, string.Empty, CoreResourceStrings.OV_Flowing_Oil_Flowrate,
                CoreResourceStrings.OV_Flowing_Oil_Flowrate_SN, OV_Flowing_Liquid_Flowrate_Sm3d, false, vars);
            AddNodeVariable(OV_Flowing_Water_Flowrate, string.Empty, string.Empty,
                CoreResourceStrings.OV_Flowing_Water_Flowrate, CoreResourceStrings.OV_Flowing_Water_Flowrate_SN,
                OV_Flowing_Liquid_Flowrate_Sm3d, false, vars);
            AddNodeVariable(OV_Flowing_WCT, string.Empty, string.Empty, CoreResourceStrings.OV_Flowing_WCT,
                CoreResourceStrings.OV_Flowing_WCT_SN, OV_Stocktank_WCT_PERCENT, false, vars);
            AddNodeVariable(OV_Mass_Flowrate, string.Empty, string.Empty, CoreResourceStrings.OV_Mass_Flowrate,
                CoreResourceStrings.OV_Mass_Flowrate_SN, OV_Mass_Flowrate_KgPerHR, false, vars);
            AddNodeVariable(OV_Stocktank_Gas_Density, string.Empty, string.Empty,
                CoreResourceStrings.OV_Stocktank_Gas_Density, CoreResourceStrings.OV_Stocktank_Gas_Density_SN,
                OV_Stocktank_Gas_Density_KgSm3, false, vars);
            AddNodeVariable(OV_Stocktank_Gas_Mass_Flowrate, OV_Stocktank_Gas_Mass_Flowrate_Ibpd, string.Empty,
                CoreResourceStrings.OV_Stocktank_Gas_Mass_Flowrate,
                CoreResourceStrings.OV_Stocktank_Gas_Mass_Flowrate_SN, OV_Mass_Flowrate_KgPerHR, false, vars);
            AddNodeVariable(OV_Stocktank_Gas_Specific_Gravity, string.Empty, string.Empty,
                CoreResourceStrings.OV_Stocktank_Gas_Specific_Gravity,
                CoreResourceStrings.OV_Stocktank_Gas_Specific_Gravity_SN, OV_Stocktank_Gas_Specific_Gravity_SGas,
                false, vars);
            AddNodeVariable(OV_Stocktank_GLR, OV_Stocktank_GLR_SCFSTB, string.Empty, CoreResourceStrings.OV_Stocktank_GLR,
                CoreResourceStrings.OV_Stocktank_GLR_SN, OV_Stocktank_GOR_SCPSTBO, false, vars);
            AddNodeVariable(OV_Stocktank_GWR, OV_Stocktank_GWR_SCFSTB, string.Empty, CoreResourceStrings.OV_Stocktank_GWR,
                CoreResourceStrings.OV_Stocktank_GWR_SN, OV_Stocktank_GOR_SCPSTBO, false, vars);
            AddNodeVariable(OV_Stocktank_LGR, string.Empty, string.Empty, CoreResourceStrings.OV_Stocktank_LGR,
                CoreResourceStrings.OV_Stocktank_LGR_SN, OV_Stocktank_LGR_STBSCF, false, vars);
            AddNodeVariable(OV_Stocktank_OGR, OV_Stocktank_OGR_STBSCF, string.Empty, CoreResourceStrings.OV_Stocktank_OGR,
                CoreResourceStrings.OV_Stocktank_OGR_SN, OV_Stocktank_LGR_STBSCF, false, vars);
            AddNodeVariable(OV_Stocktank_Oil_Density, string.Empty, string.Empty, CoreResourceStrings.OV_Stocktank_Oil_Density,
                CoreResourceStrings.OV_Stocktank_Oil_Density_SN, OV_Stocktank_Gas_Density_KgSm3, false, vars);
            AddNodeVariable(OV_Stocktank_Oil_Mass_Flowrate, OV_Stocktank_Oil_Mass_Flowrate_Ibpd, string.Empty,
                CoreResourceStrings.OV_Stocktank_Oil_Mass_Flowrate,
                CoreResourceStrings.OV_Stocktank_Oil_Mass_Flowrate_SN, OV_Mass_Flowrate_KgPerHR, false, vars);
            AddNodeVariable(OV_Stocktank_Water_Density, OV_Stocktank_Water_Density_KgSm3, string.Empty,
                CoreResourceStrings.OV_Stocktank_Water_Density, CoreResourceStrings.OV_Stocktank_Water_Density_SN,
                OV_Stocktank_Gas_Density_KgSm3, false, vars);
            AddNodeVariable(OV_Stocktank_Water_Mass_Flowrate, OV_Stocktank_Water_Mass_Flowrate_Ibpd, string.Empty,
                CoreResourceStrings.OV_Stocktank_Water_Mass_Flowrate,
                CoreResourceStrings.OV_Stocktank_Water_Mass_Flowrate_SN, OV_Mass_Flowrate_KgPerHR, false, vars);
            // Last of 28 entries; adding another means a new call here with an id not used above.
            AddNodeVariable(OV_Stocktank_WGR, string.Empty, string.Empty, CoreResourceStrings.OV_Stocktank_WGR,
                CoreResourceStrings.OV_Stocktank_WGR_SN, OV_Stocktank_LGR_STBSCF, false, vars);

            // The assignment happens only after every Add has succeeded. If an Add throws, the
            // lock is released, the field stays null and a later call rebuilds the map from
            // scratch.
            nodeResultVarMap = vars;
        }
    }

    /// <summary>
    /// Helper that turns one row of metadata into a ResultVariableInfo and stores it in the given
    /// dictionary.
    /// </summary>
    private static void AddNodeVariable(string simResultId, string primaryForm, string alternativeForm, string name,
            string shortName, string timeSeriesVariableName, bool second,
        IDictionary<string, ResultVariableInfo> dict)
    {
        // The constructor takes its values in a different order from this method's parameters:
        // alternativeForm comes second and primaryForm last, so any change to either signature
        // must keep this mapping in step.
        var resultInfo = new ResultVariableInfo(simResultId, alternativeForm, name, shortName,
            timeSeriesVariableName,
            second,
            primaryForm);
        // Dictionary.Add throws ArgumentException when the key is already present, so a repeated
        // simResultId stops the whole initialization rather than replacing the earlier entry.
        dict.Add(simResultId, resultInfo);
    }
}
