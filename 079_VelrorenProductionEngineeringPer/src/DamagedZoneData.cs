/*
 * Computes an outer diameter and a radial step that span a borehole, its damaged zone and the
 * deepest formation penetration of the given perforating systems. The constructor parses its text
 * inputs, treating blank text as zero, and sets the damaged-zone diameter. It then calls
 * CalcMaxDiameter, whose result becomes IsValid. CalcMaxDiameter rounds a fifth of the largest
 * radius into RadiusIncrement, extends that radius to a whole number of increments and adds the
 * borehole diameter back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
  public class DamagedZoneData
  {
    public DamagedZoneData(string strThicknessZone, string strBoreholeDiameter,
      List<PerforatingSystemDetailRecord> perforationSystemDetail)
    {
      Diameter = Double.MinValue;
      PerforationSystemDetail = perforationSystemDetail;
      BoreholeDiameter = Double.Parse(ValidateDouble(strBoreholeDiameter));
      double dThicknessZone = Double.Parse(ValidateDouble(strThicknessZone));

      // Thickness is added on both sides, e.g. borehole 8 and thickness 1 give 10.
      DamageZoneDiameter = BoreholeDiameter + (2 * dThicknessZone);

      IsValid = CalcMaxDiameter();
    }

    public List<PerforatingSystemDetailRecord> PerforationSystemDetail
    {
      get;
      private set;
    }

    public double DamageZoneDiameter
    {
      get;
      private set;
    }

    public double BoreholeDiameter
    {
      get;
      private set;
    }

    public double RadiusIncrement
    {
      get;
      private set;
    }

    public double Diameter
    {
      get;
      private set;
    }

    public bool IsValid
    {
      get;
      set;
    }

    /// <summary>
    /// Example: borehole 8, thickness 1 and penetrations 12 and 15 give a radius of 15. 15/5 = 3
    /// rounds to 3, CalcFinalScalingRadius returns 18, and Diameter = 2 × 18 + 8 = 44. A zero
    /// radius returns false and leaves both results NaN.
    /// </summary>
    bool CalcMaxDiameter()
    {
      RadiusIncrement = double.NaN;
      Diameter = double.NaN;

      double dMaxPenetration = 0;
      if (PerforationSystemDetail != null && PerforationSystemDetail.Any())
        dMaxPenetration = PerforationSystemDetail.Max(x => double.Parse(ValidateDouble(x.FormationPenetration)));

      double dDamageZoneRadius = (DamageZoneDiameter - BoreholeDiameter) / 2;

      double maxScalingRadius = Math.Max(dDamageZoneRadius, dMaxPenetration);

      if (Model.StandardDomain.DataHelper.AlmostEqual(maxScalingRadius, 0))
        return false;

      RadiusIncrement = RoundIncrement(maxScalingRadius / 5, false);

      double dFinalScalingRadius = CalcFinalScalingRadius(maxScalingRadius, RadiusIncrement);
      // A floor-rounded step can leave the final radius at or below the largest radius, so the
      // step is recomputed with the ceiling, which gives a larger one.
      if (dFinalScalingRadius <= maxScalingRadius)
      {
        RadiusIncrement = RoundIncrement(maxScalingRadius / 5, true);
        dFinalScalingRadius = CalcFinalScalingRadius(maxScalingRadius, RadiusIncrement);
      }

      Diameter = (dFinalScalingRadius * 2) + BoreholeDiameter;
      return true;
    }

    static string ValidateDouble(string str)
    {
      if (String.IsNullOrWhiteSpace(str))
      {
        return "0.0";
      }

      return str;
    }

    /// <summary>
    /// Values of one or more use a step chosen by their count of integer digits (1, 5, 50, 500),
    /// e.g. 23 gives 25, and this branch ignores bCeiling. Five or more digits have no entry, and
    /// the lookup throws KeyNotFoundException. Values below one are scaled until the first
    /// significant digit sits in the units place, e.g. 0.034 becomes 3.4 and then rounds to 0.03 or
    /// 0.04.
    /// </summary>
    static double RoundIncrement(double dValue, bool bCeiling = true)
    {
      int nExp = GetDecimals(dValue);
      if (nExp == 0 && (int)dValue > 0)
      {
        int digits = (int)Math.Floor(Math.Log10(dValue) + 1);
        Dictionary<int, double> dFactor = new Dictionary<int, double>
        {
          { 1, 1 },
          { 2, 5 },
          { 3, 50 },
          { 4, 500 }
        };
        double noDecimals = Math.Ceiling(dValue / dFactor[digits]);
        return noDecimals * dFactor[digits];
      }
      else
      {
        double dAdjusted = dValue * Math.Pow(10, nExp);
        if (bCeiling)
        {
          return Math.Ceiling(dAdjusted) / Math.Pow(10, nExp);
        }

        return Math.Floor(dAdjusted) / Math.Pow(10, nExp);
      }
    }

    /// <summary>
    /// Returns the power of ten that moves the first nonzero digit of a value below one into the
    /// units place, e.g. 2 for 0.034. Values of one or more, and values near zero, give 0.
    /// </summary>
    static int GetDecimals(double d)
    {
      int i = 0;
      while (true)
      {
        if ((int)d > 0 || Model.StandardDomain.DataHelper.AlmostEqual(d, 0))
        {
          return 0;
        }

        double dAdjusted = d * Math.Pow(10, i);
        var iAdjusted = (int)dAdjusted;
        if (iAdjusted > 0 && iAdjusted / 10 == 0)  // not an exact 0
        {
          return i;
        }

        i++;
      }
    }

    /// <summary>
    /// Keeps five increments when they exceed the radius by at least half an increment. Otherwise
    /// it takes six, or seven if six still exceed the radius by less than half an increment, e.g.
    /// radius 15 with increment 3 gives 18.
    /// </summary>
    static double CalcFinalScalingRadius(double maxScalingRadius, double radiusIncrement)
    {
      double dMaxFine = radiusIncrement * 5;
      double deltaMax = dMaxFine - maxScalingRadius;

      double dFinalScalingRadius;
      double dHalfRadiusIncrement = radiusIncrement / 2;
      if (deltaMax > dHalfRadiusIncrement)
      {
        dFinalScalingRadius = dMaxFine;
      }
      else
      {
        double deltaFine = deltaMax - dHalfRadiusIncrement;
        if (deltaFine < 0)
        {
          dFinalScalingRadius = dMaxFine + radiusIncrement;
          dMaxFine = radiusIncrement * 6;
          deltaMax = dMaxFine - maxScalingRadius;

          if (deltaMax < dHalfRadiusIncrement)
          {
            dFinalScalingRadius = dMaxFine + radiusIncrement;
          }
        }
        else if (deltaFine < dHalfRadiusIncrement)
        {
          dFinalScalingRadius = dMaxFine;
        }
        else
        {
          double deltaMaxFine = radiusIncrement;
          dFinalScalingRadius = dMaxFine + deltaMaxFine;
        }
      }

      return dFinalScalingRadius;
    }
  }
}
