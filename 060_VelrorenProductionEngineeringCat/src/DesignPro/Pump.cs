/*
 * Represents a catalog ESP pump row and adapts it to IImplESPPump. At the interface it converts
 * stored inch, barrel-per-day, foot and horsepower values to meters, cubic meters per second,
 * meters and watts. GetCurvePoints fetches the pump's coefficient rows through the catalog data
 * service only when PumpCoefficients is empty, and splits them into head and power polynomials.
 * GeneratePointsFromCoefficients then samples both from a rate of 1 up to MaxValidRate, each
 * sample going through EvaluatePolynomial and CalculateEfficiencyEng in GenerateCurvePoint. A
 * falling tail is replaced by a one-foot-head point from InterpolateOrExtrapolateToSmallHead, and
 * GetStages collects distinct stage counts from the housings reachable through HousingGrips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
	public class Pump : IImplESPPump
	{
		/// <summary>
		/// Resolved on first use by GetCatalogDataService and then reused for the life of this
		/// instance.
		/// </summary>
		private ICatalogDataService _catalogDataService;

		// unit conversion factors for coefficient polynomial evaluation and curve point generation
		private const double FeetToMeterConversionFactor = 0.3048;		   // m/ft
		private const double InchToMeterConversion = 0.0254;					 // m/in
		private const double RateConversionFactor = 1.840130833333333E-06;	   // m^3/s/bpd
		private const double HptoWattConversionFactor = 745.6998715822701;  // W/Hp
		/// <summary>
		/// Starts every navigation collection empty rather than null, so GetCurvePoints and
		/// GetStages can enumerate them on a freshly created pump; an empty PumpCoefficients is
		/// what triggers the lazy coefficient load.
		/// </summary>
		public Pump()
		{
			this.HousingGrips = new HashSet<HousingGrip>();
			this.PumpCoefficients = new HashSet<PumpCoefficient>();
			this.Pumps1 = new HashSet<Pump>();
		}

		public int PumpID { get; set; }
		public int ManufacturerID { get; set; }
		public string SeriesName { get; set; }
		public string PumpName { get; set; }
		public int? MinStages { get; set; }
		public int? MaxStages { get; set; }
		public double HousingOD { get; set; }
		public double? HousingID { get; set; }
		public double? ShaftDiameter { get; set; }
		public double? ShaftArea { get; set; }
		public double? StdShaftHPLimit { get; set; }
		public double? HSShaftHPLimit { get; set; }
		public double? MaxThrust { get; set; }
		public double? StdHousingBPLimit { get; set; }
		public double? HSHousingBPLimit { get; set; }
		public double? MinRecomendRate { get; set; }
		public double? MaxRecomendRate { get; set; }
		public double BestEfficiencyRate { get; set; }
		public double? MaxEfficiency { get; set; }
		public double Qs { get; set; }
		public double Qd { get; set; }
		public double Frequency { get; set; }
		public double Speed { get; set; }
		public string Status { get; set; }
		public int NoStages { get; set; }
		public double HeadAtMinrate { get; set; }
		public double MaxValidRate { get; set; }
		public string CalculationType { get; set; }
		public string FlowType { get; set; }
		public DateTime ModifiedDate { get; set; }
		public bool? DoNotDisplay { get; set; }
		public string Comments { get; set; }
		public int VersionNo { get; set; }
		public string SerialNo { get; set; }
		public int? ReferencePumpID { get; set; }
		public int? InventoryID { get; set; }
		public int? AppMode { get; set; }
		public double? G1 { get; set; }
		public double? G2 { get; set; }
		public double? G3 { get; set; }
		public double? X1 { get; set; }
		public double? X2 { get; set; }
		public double? X3 { get; set; }
		public double? TotalGap_Tolerance { get; set; }
		public int? PumpDegradationModel { get; set; }
		public double? PumpDegradationSpeed { get; set; }
		public bool? Obsolete { get; set; }
		public double? ImpellerTipRadius { get; set; }
		public int? PumpVCFModels { get; set; }
		public bool? IsHighSpeed { get; set; }

		public virtual ICollection<HousingGrip> HousingGrips { get; set; }
		public virtual Manufacturer Manufacturer { get; set; }
		/// <summary>
		/// Reads through the Manufacturer navigation property, so that property must be loaded;
		/// with a null Manufacturer this getter throws NullReferenceException.
		/// </summary>
		public string ManufacturerName
		{
			get { return Manufacturer.ManufacturerName; }
		}
		public virtual ICollection<PumpCoefficient> PumpCoefficients { get; set; }
		public virtual ICollection<Pump> Pumps1 { get; set; }
		public virtual Pump Pump1 { get; set; }

		#region PROPERTIES for IImplESPPump

		/// <summary>
		/// ID, Name and Series pass the stored key, name and series straight through, so setting
		/// Name changes PumpName.
		/// </summary>
		public int ID => PumpID;

		/// <inheritdoc />
		public string Name
		{
			get { return PumpName; }
			set { PumpName = value; }
		}

		/// <summary>
		/// GUID is the only interface member with its own storage here; nothing in this class sets
		/// it.
		/// </summary>
		public string GUID { get; set; }

		public string Series => SeriesName;

		/// <inheritdoc />
		public double? Diameter => HousingOD * InchToMeterConversion;

		/// <inheritdoc />
		public double? MinFlowrate => MinRecomendRate * RateConversionFactor;

		/// <inheritdoc />
		public double? MaxFlowrate => MaxRecomendRate * RateConversionFactor;

		/// <inheritdoc />
		double? IImplESPPump.Frequency => Frequency;

		/// <inheritdoc />
		public int? BaseStage => NoStages;

		/// <inheritdoc />
		public int? UserDefined => 0;

		/// <inheritdoc />
		public int? NameMaxLength => null;

		/// <inheritdoc />
		public int? IsNotRecommended => DoNotDisplay == true ? (int?)1 : 0;

		#endregion

		#region METHODS for IImplESPPump

		/// <inheritdoc />
		public IEnumerable<IImplESPCurvePoint> GetCurvePoints()
		{
			// Coefficients are keyed by CoefficientNo, which EvaluatePolynomial uses as the power
			// of the term; a duplicate number of the same type overwrites the earlier value, and
			// rows whose type is neither HD nor HP are ignored.
			Dictionary<int, double> headCoefs = new Dictionary<int, double>();
			Dictionary<int, double> powerCoefs = new Dictionary<int, double>();
			// Only an empty collection triggers the fetch, so a pump loaded together with its
			// coefficients skips the service call; fetched rows are added to PumpCoefficients and
			// reused on later calls.
			if (!PumpCoefficients.Any())
			{
				GetCatalogDataService().Get<PumpCoefficient>(i => i.PumpID == PumpID).ToList().ForEach(i => PumpCoefficients.Add(i));
			}
			foreach (var coef in PumpCoefficients)
			{
				switch (coef.CoefficientType)
				{
					case "HD":
						headCoefs[coef.CoefficientNo] = coef.CoefficientValue;
						break;

					case "HP":
						powerCoefs[coef.CoefficientNo] = coef.CoefficientValue;
						break;
				}
			}
			// Samples run from a fixed rate of 1 bpd to MaxValidRate, with Qs and Qd normalizing
			// the polynomial variable; the result is an iterator, so nothing is computed until the
			// caller enumerates it.
			return GeneratePointsFromCoefficients(headCoefs, powerCoefs, 1, MaxValidRate, Qs, Qd);
		}

		public IEnumerable<IImplESPStage> GetStages()
		{
			// The set keeps each stage count once even when several housings share it; the
			// ascending order gives a stable result, and ID and Stage both carry the count.
			HashSet<int> noStages = new HashSet<int>();
			foreach (HousingGrip grip in HousingGrips)
			{
				foreach (Housing housing in grip.Housings)
				{
					if (!noStages.Contains(housing.NoStages))
					{
						noStages.Add(housing.NoStages);
					}
				}
			}

			return noStages.OrderBy(x => x).Select(x => new ESPStageNumber { ID = x, Stage = x });
		}

		/// <summary>
		/// Generate curve points based on the coefficients. If the head drops from the previous to the last curve point, then
		/// the last point is replaced by the point with a head of 1 foot, calculated on the line through those two points.
		/// </summary>
		/// <param name="headCoefficients">The head coefficients.</param>
		/// <param name="powerCoefficients">The power coefficients.</param>
		/// <param name="minRateEngineering">The minimum operating rate.</param>
		/// <param name="maxRateEngineering">The maximum operating rate in engineering unit.</param>
		/// <param name="qs">The rate offset of the polynomial variable.</param>
		/// <param name="qd">The rate scale of the polynomial variable.</param>
		/// <returns>List of ESP Curve points.</returns>
		private static IEnumerable<IImplESPCurvePoint> GeneratePointsFromCoefficients(
			Dictionary<int, double> headCoefficients,
			Dictionary<int, double> powerCoefficients,
			double minRateEngineering,
			double maxRateEngineering,
			double qs,
			double qd)
		{
			// returns at most 30 points, starting at the first valid one
			int numberOfDataPoints = 30;
			// With 30 samples the rate step divides the range into 29 intervals; for example 1 to
			// 2901 bpd gives a step of 100, so samples fall at 1, 101, 201 and so on up to 2901.
			double deltaRate = (maxRateEngineering - minRateEngineering) / (numberOfDataPoints - 1);

			ESPCurvePoint prevPoint = null;
			ESPCurvePoint lastPoint = null;
			ESPCurvePoint curPoint = null;
			int index = 0;

			// Skips leading invalid samples; when none of the 30 is valid this loop consumes every
			// index, the next loop never runs and the final else-if fails, so the sequence is
			// empty.
			while (index < numberOfDataPoints)
			{
				double rate = minRateEngineering + (index * deltaRate);
				curPoint = GenerateCurvePoint(headCoefficients, powerCoefficients, qs, qd, rate, index++);
				lastPoint = curPoint;
				if (curPoint.IsValid())
				{
					break;
				}
			}

			if (lastPoint == null)
			{
				// no valid point
				yield break;
			}

			// Each valid point is yielded before its successor is computed, and the loop stops at
			// the first invalid successor; the point computed last, valid or not, is held back for
			// the tail check below.
			while (index < numberOfDataPoints)
			{
				// curve points are valid
				yield return curPoint;
				prevPoint = curPoint;
				double rate = minRateEngineering + (index * deltaRate);
				curPoint = GenerateCurvePoint(headCoefficients, powerCoefficients, qs, qd, rate, index++);
				lastPoint = curPoint;

				if (!curPoint.IsValid())
				{
					break;
				}
			}

			// When head fell between the last yielded point and the held-back one, the tail
			// becomes a point at 1 ft of head on their connecting line; otherwise the held-back
			// point is emitted only if valid, which also covers a first valid sample at the final
			// index, where prevPoint stays null.
			if (prevPoint != null && prevPoint.Head > curPoint.Head)
			{
				IImplESPCurvePoint newPoint = InterpolateOrExtrapolateToSmallHead(prevPoint, curPoint);
				if (newPoint == null)
				{
					// no valid point
					yield break;
				}
				yield return newPoint;
			}
			else if (curPoint.IsValid())
			{
				yield return curPoint;
			}
		}

		/// <summary>
		/// Evaluates head in feet and power in horsepower at a rate in bpd, computes efficiency
		/// from those engineering values, and only then converts head, power and rate to meters,
		/// watts and cubic meters per second; index becomes the point ID.
		/// </summary>
		private static ESPCurvePoint GenerateCurvePoint(Dictionary<int, double> headCoefficients, Dictionary<int, double> powerCoefficients, double qs, double qd, double rateEng, int index)
		{
			double currentHead = EvaluatePolynomial(headCoefficients, rateEng, qs, qd);
			double currentPower = EvaluatePolynomial(powerCoefficients, rateEng, qs, qd);
			double currentEfficiency = CalculateEfficiencyEng(currentPower, currentHead, rateEng);
			ESPCurvePoint curvePoint = new ESPCurvePoint
			{
				ID = index,
				Head = currentHead * FeetToMeterConversionFactor,
				Power = currentPower * HptoWattConversionFactor,
				Flowrate = rateEng * RateConversionFactor,
				Efficiency = currentEfficiency
			};

			return curvePoint;
		}

		/// <summary>
		/// Works on the converted values of the two points: the rate is found where the head-rate
		/// line reaches 0.3048 m, and power is read off the rate-power line at that rate. Both are
		/// converted back so efficiency uses feet, bpd and horsepower. A negative power returns
		/// null, which ends the curve without a tail point; the ID is kept from the later point.
		/// </summary>
		private static IImplESPCurvePoint InterpolateOrExtrapolateToSmallHead(ESPCurvePoint prevPoint, ESPCurvePoint lastPoint)
		{
			double newHeadEng = 1;
			double newHead = newHeadEng * FeetToMeterConversionFactor;
			double newRate = InterpolateOrExtrapolate(prevPoint.Head, prevPoint.Flowrate, lastPoint.Head, lastPoint.Flowrate, newHead);
			double newPower = InterpolateOrExtrapolate(prevPoint.Flowrate, prevPoint.Power, lastPoint.Flowrate, lastPoint.Power, newRate);
			double newRateEng = newRate / RateConversionFactor;
			double newPowerEng = newPower / HptoWattConversionFactor;
			double newEff = CalculateEfficiencyEng(newPowerEng, newHeadEng, newRateEng);

			if (newPower < 0)
			{
				return null;
			}
			else
			{
				return new ESPCurvePoint
				{
					ID = lastPoint.ID,
					Head = newHead,
					Power = newPower,
					Flowrate = newRate,
					Efficiency = newEff
				};
			}			
		}
		/// <summary>
		/// Horner evaluation in x = (2 * rate - qs) / qd from the highest coefficient number down,
		/// with missing numbers counted as zero and the constant added last. For example {0: 5, 2:
		/// 1} with rate 100, qs 100 and qd 100 gives x = 1 and result 1 + 0 + 5 = 6; an empty
		/// dictionary yields 0.
		/// </summary>
		private static double EvaluatePolynomial(Dictionary<int, double> coefs, double rateEng, double qs, double qd)
		{
			int order = -1;
			double x = (2 * rateEng - qs) / qd;

			if (coefs.Any())
			{
				order = coefs.Keys.Max();
			}

			double result = 0;

			for (int i = order; i > 0; i--)
			{
				double tempResult;
				if (!coefs.TryGetValue(i, out tempResult))
				{
					tempResult = 0;
				}

				result = (result + tempResult) * x;
			}

			double constant;
			if (coefs.TryGetValue(0, out constant))
			{
				result = result + constant;
			}

			return result;
		}

		/// <summary>
		/// Evaluates the straight line through (x1, y1) and (x2, y2) at x0; a null input becomes
		/// NaN and spreads to the result, and equal x values return the mean of the y values
		/// instead of dividing by zero. For example (10, 100) and (5, 200) at x0 = 1 give 100 +
		/// (100 / 5) * 9 = 280.
		/// </summary>
		private static double InterpolateOrExtrapolate(double? x1n, double? y1n, double? x2n, double? y2n, double x0)
		{
			double x1 = x1n ?? double.NaN;
			double y1 = y1n ?? double.NaN;
			double x2 = x2n ?? double.NaN;
			double y2 = y2n ?? double.NaN;

			if (x1.Equals(x2))
			{
				return ((y1 + y2) / 2);
			}

			return (y1 + ((y2 - y1) / (x1 - x2)) * (x1 - x0));
		}

		/// <summary>
		/// Calculates the ESP pump efficiency in engineering unit (0.0 - 1.0).
		///
		/// Efficiency = head in ft * Q in bpd / (34.3 * 3960 * HP).
		/// </summary>
		/// <param name="powerEng">Power in Engineering unit</param>
		/// <param name="headEng">Pump Head in Engineering unit</param>
		/// <param name="rateEng">Flow rate in Engineering unit</param>
		/// <returns>Pump efficiency</returns>
		private static double CalculateEfficiencyEng(double powerEng, double headEng, double rateEng)
		{
			if (double.IsNaN(powerEng) || double.IsNaN(headEng) || double.IsNaN(rateEng))
			{
				return double.NaN;
			}

			// For example 1000 ft, 2000 bpd and 20 hp give 2,000,000 / (20 * 135828), about 0.736.
			return headEng * rateEng / (powerEng * 34.3 * 3960);
		}

		#endregion
		/// <summary>
		/// Looks up the service from ServiceDirectory only while the cached field is null, so after
		/// one successful lookup the same instance is returned.
		/// </summary>
		private ICatalogDataService GetCatalogDataService()
		{
			if (_catalogDataService == null)
			{
				_catalogDataService = ServiceDirectory.GetService<ICatalogDataService>();
			}

			return _catalogDataService;
		}

		public object Clone()
		{
			return ESPPump.Clone(this);
		}

		public object Copy()
		{
			return ESPPump.Copy(this);
		}
	}
}
