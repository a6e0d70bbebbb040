/*
 * Models a well's deviation survey as a facade over an IImplWellTrajectory object: each data
 * property reads from that implementation, and every setter passes a write-access check first. The
 * core work fills in missing survey values. CalculateValues sorts the measurements by measured
 * depth, opens one transaction and walks forward from a chosen measurement, deriving each one from
 * its predecessor with either the tangential or the curvature helper, as chosen by
 * CalculateUsingTangentialMethod and TrajectoryDependantParameter. Horizontal displacement
 * accumulates, so each step depends on the values the previous step just wrote, and order matters.
 * Getter and setter dictionaries, equality through a shared helper and hashing by DurableId tie
 * the type into the surrounding object model.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
[Serializable]
[Description("")]
[ExcludeFromCodeCoverage]
public partial class WellTrajectory : ModelItem, IWellTrajectory
{
    /// <summary>
    /// Cached measurement collection for this trajectory; OnUncache sets it back to null together
    /// with the base class cache.
    /// </summary>
    private IDomainObjectCollection<TrajectoryMeasurement> m_Measurements;

    #region Constructors
    /// <summary>
    /// Builds the facade with a null facade accessor, so only the implementation object is handed
    /// to the base.
    /// </summary>
    internal WellTrajectory(IDomainObjectImpl domainObjectImpl)
        : base((IFacadeAccessor)null, domainObjectImpl)
    {
    }

    internal WellTrajectory(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
        : base(accessor, domainObjectImpl)
    {
    }
    #endregion

    #region Properties
    /// <summary>
    /// Implementation object cast to IImplWellTrajectory; every property below reads and writes
    /// through it, so the cast fails if the base holds a different implementation type.
    /// </summary>
    private IImplWellTrajectory Impl
    {
        get { return (IImplWellTrajectory)base.Implementation; }
    }

    /// <summary>
    /// Reports IImplWellTrajectory as the implementation interface type that backs this facade.
    /// </summary>
    public static Type InterfaceType
    {
        get { return typeof(IImplWellTrajectory); }
    }

    [Description("Calculate Horizontal Offset using Tangential methods")]
    public Boolean CalculateUsingTangentialMethod
    {
        get { return Impl.CalculateUsingTangentialMethod; }
        set
        {
            // The write-access check runs before the value reaches the implementation, so the
            // check sees the object before any change; every setter below keeps the same order.
            Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Impl.CalculateUsingTangentialMethod = value;
        }
    }

    [Description("Deviation Survey Relative Depth Option")]
    public ReferenceDepthOption DeviationRelativeDepth
    {
        get { return Impl.DeviationRelativeDepth; }
        set
        {
            Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Impl.DeviationRelativeDepth = value;
        }
    }

    [Description("Is 2D")]
    public Boolean Is2D
    {
        get { return Impl.Is2D; }
        set
        {
            Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Impl.Is2D = value;
        }
    }

    public virtual WellTrajectory NullObject
    {
        // Asks the host admin for a WellTrajectory facade over a null implementation, a null
        // object rather than a C# null reference.
        get { return base.FacadeAccessor.Host.Admin.ToFacade<WellTrajectory>((IDomainObjectImpl)null); }
    }

    [Description("Deviation Survey Type")]
    public DeviationSurveyType SurveyType
    {
        get { return Impl.SurveyType; }
        set
        {
            Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Impl.SurveyType = value;
        }
    }

    [Description("Trajectory Dependant Parameter")]
    public TrajectoryDependantParameter TrajectoryDependantParameter
    {
        get { return Impl.TrajectoryDependantParameter; }
        set
        {
            Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Impl.TrajectoryDependantParameter = value;
        }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Initialize the properties for Create, Clone
    /// </summary>
    /// <param name="isCreate">detect Create operation</param>
    /// <param name="isClone">detect Clone</param>
	public override void Initialize(Boolean isCreate, Boolean isClone)
    {
        base.Initialize(isCreate, isClone);
        // Defaults apply only to a fresh creation; a clone keeps the values copied from its
        // source, so it skips this block.
        if (isCreate && (isClone == false))
        {
            // New trajectories start with the tangential method and Angle as the derived
            // parameter, so CalculateValues fills inclinations from MD and TVD.
            this.CalculateUsingTangentialMethod = true;
            this.TrajectoryDependantParameter = TrajectoryDependantParameter.Angle;
        }
    }

    /// <summary>
    ///     Creates a trajectory measurement that has the specified parameters.
    /// </summary>
    /// <param name="measuredDepth">measured depth.</param>
    /// <param name="trueVerticalDepth">True Vertical Depth.</param>
    /// <param name="azimuth">azimuth.</param>
    /// <param name="inclination">inclination.</param>
    /// <returns>
    ///     measurement.
    /// </returns>
    public TrajectoryMeasurement CreateMeasurement(Double measuredDepth, Double trueVerticalDepth, Double azimuth, Double inclination)
    {
        // Checks write access before the new measurement is created and linked.
        Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);

        // Create the trajectory measurement.
        var measurementNew = Infrastructure.Toolkit.Common.FacadeAccessor.Create<TrajectoryMeasurement>(this.DataSource);
        // Sets this trajectory as the measurement's WellTrajectory before its values are written;
        // nothing is derived here, so callers run CalculateValues afterwards to fill the dependent
        // parameter and the horizontal displacement.
        measurementNew.WellTrajectory = this;
        measurementNew.Azimuth = azimuth;
        measurementNew.Inclination = inclination;
        measurementNew.MeasuredDepth = measuredDepth;
        measurementNew.TrueVerticalDepth = trueVerticalDepth;

        return measurementNew;
    }

    /// <summary>
    /// Return the list of trajectory measurements in ascending order of Measured Depth
    /// </summary>
    /// <returns></returns>
    public List<TrajectoryMeasurement> GetSortedMeasurements()
    {
        // Copies into a new list so sorting never reorders the underlying collection. List.Sort is
        // not stable, so measurements with equal measured depth may come back in either relative
        // order, and a NaN depth sorts lowest under Double.CompareTo.
        var sortedMeasurements = new List<TrajectoryMeasurement>(Measurements);
        sortedMeasurements.Sort((one, two) => one.MeasuredDepth.CompareTo(two.MeasuredDepth));
        return sortedMeasurements;
    }

    /// <summary>
    /// Return the list of trajectory measurements in the order that measurements are created, i.e. for display purpose
    /// </summary>
    /// <returns></returns>
    public List<TrajectoryMeasurement> GetMeasurements()
    {
        // Same copy as above, but ordered by Id instead of depth, so the result does not change
        // when depths are recalculated.
        var measurements = new List<TrajectoryMeasurement>(Measurements);
        measurements.Sort((one, two) => one.Id.CompareTo(two.Id));
        return measurements;
    }

    /// <summary>
    /// calculate the values of successor measurements of current measurement
    /// </summary>
    /// <param name="measurement">current measurement.</param>
    public void CalculateValues(TrajectoryMeasurement measurement)
    {
        // Passing null makes the overload build the depth-sorted list itself.
        CalculateValues(measurement, null);
    }

    /// <summary>
    /// calculate the values of successor measurements of current measurement
    /// </summary>
    /// <param name="currentMeasurement">current measurement.</param>
    /// <param name="sortedMeasurements">sorted list of measured depth.</param>
    public void CalculateValues(TrajectoryMeasurement currentMeasurement, List<TrajectoryMeasurement> sortedMeasurements)
    {
        // Callers that already hold a sorted list can pass it to skip re-sorting; it must be
        // ordered by measured depth, because each step reads values written by the step before.
        sortedMeasurements = sortedMeasurements ?? GetSortedMeasurements();
        if (sortedMeasurements.Count == 0)
        {
            return;
        }

        // Starts as the measurement null object, so the first sorted entry takes the first-station
        // branch of the private CalculateValues and gets zero displacement.
        var previous = TrajectoryMeasurementAccessor.GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).NullObject;
        // A null-object start means the whole list is recalculated from its first entry. Example:
        // with depths 0, 500 and 1000 and currentMeasurement at 500, index is 1, and only the
        // entries at 500 and 1000 are recomputed, with the entry at 0 as the first predecessor.
        var current = DataHelper.IsNullObject(currentMeasurement) ? sortedMeasurements[0] : currentMeasurement;
        var index = sortedMeasurements.IndexOf(current);
        // A measurement that is not in the list stops here, before any transaction is opened or
        // anything is changed.
        if (index <= -1)
        {
            return;
        }

        // All changes in the run share one transaction; Commit is reached only if every step
        // completes without throwing.
        using (var transaction = NuDataManager.NewTransaction())
        {
            for (; index < sortedMeasurements.Count; index++)
            {
                current = sortedMeasurements[index];
                // From index 1 on, the preceding sorted entry becomes the predecessor, so a start
                // in the middle of the list still uses real neighbour values.
                if (index > 0)
                {
                    previous = sortedMeasurements[index - 1];
                }

                CalculateValues(current, previous, transaction);
            }

            transaction.Commit();
        }
    }

    /// <summary>
    /// Calculates the missing values of measurement by using the provided previous measurement.
    /// </summary>
    /// <param name="current">The measurement whose values to be calculcated</param>
    /// <param name="previous">The previous measurement</param>
    /// <param name="transaction">The interface to track and lock the domain objects in the transaction</param>
    private void CalculateValues(TrajectoryMeasurement current,
        TrajectoryMeasurement previous,
        INuTransaction transaction)
    {
        // A real predecessor means a step between two stations; otherwise current is treated as
        // the first station.
        if (!DataHelper.IsNullObject(previous))
        {
            // Both objects are locked because the Angle case writes to previous as well as to
            // current.
            transaction.Lock(current, previous);
            if (this.CalculateUsingTangentialMethod)
            {
                #region Calculate the missing values in current measurements by using tanential method
                switch (this.TrajectoryDependantParameter)
                {
                    // MD case: measured depth follows from the TVD change and the predecessor's
                    // inclination.
                    case TrajectoryDependantParameter.MD:
                        var tvd = current.TrueVerticalDepth - previous.TrueVerticalDepth;
                        // The TVD change must match the inclination: a downward step needs an
                        // inclination in [0, π/2), an upward step one in (π/2, π]. Any other
                        // combination, including a horizontal π/2 or no TVD change at all, sets MD
                        // to NaN.
                        if (tvd > 0
                            && DataHelper.AlmostGreaterThanOrEqualTo(previous.Inclination, 0)
                            && previous.Inclination < Math.PI / 2)
                        {
                            current.MeasuredDepth = TangentialMethodHelper.CalculateMD(current, previous);
                        }
                        else if (tvd < 0
                            && (previous.Inclination > Math.PI / 2)
                            && DataHelper.AlmostLessThanOrEqualTo(previous.Inclination, Math.PI))
                        {
                            current.MeasuredDepth = TangentialMethodHelper.CalculateMD(current, previous);
                        }
                        else
                        {
                            current.MeasuredDepth = Double.NaN;
                        }

                        break;

                    case TrajectoryDependantParameter.TVD:
                        var md = current.MeasuredDepth - previous.MeasuredDepth;
                        // A zero or negative MD step leaves the stored TVD untouched rather than
                        // writing a value.
                        if (md > 0)
                        {
                            current.TrueVerticalDepth = TangentialMethodHelper.CalculateTVD(current, previous);
                        }

                        break;

                    // Angle case: the interval's inclination is written to the predecessor, the
                    // station at the top of the interval, because the tangential method holds that
                    // angle constant down to current.
                    case TrajectoryDependantParameter.Angle:
                        md = current.MeasuredDepth - previous.MeasuredDepth;
                        tvd = Math.Abs(current.TrueVerticalDepth - previous.TrueVerticalDepth);
                        // MD along the hole cannot be shorter than the vertical change, so a step
                        // with MD below |TVD| gets NaN. Example: an MD step of 100 with a TVD step
                        // of 50 gives acos(0.5), about 1.047 radians.
                        if (DataHelper.AlmostGreaterThanOrEqualTo(md, tvd))
                        {
                            previous.Inclination = TangentialMethodHelper.CalculateAngle(current, previous);
                        }
                        else
                        {
                            previous.Inclination = Double.NaN;
                        }

                        // The last station has no interval below it, so a missing inclination
                        // becomes 0 until the next step overwrites it, when this station becomes
                        // the predecessor.
                        if (Double.IsNaN(current.Inclination))
                        {
                            current.Inclination = 0;
                        }
                        break;
                }

                // Displacement accumulates from the predecessor's value, and the helper returns
                // NaN for a NaN input, so one NaN propagates to every later station.
                current.HorizontalDisplacement = TangentialMethodHelper.CalculateOffset(previous.HorizontalDisplacement, current, previous);
                #endregion
            }
            else
            {
                #region Calculate the missing values in current measurements by using curvature method
                // The curvature method only derives TVD; with MD or Angle as the dependent
                // parameter it leaves current unchanged, horizontal displacement included.
                if (this.TrajectoryDependantParameter == TrajectoryDependantParameter.TVD)
                {
                    current.TrueVerticalDepth = CurvatureMethodHelper.CalculateTVD(current, previous);
                    current.HorizontalDisplacement = CurvatureMethodHelper.CalculateOffset(previous.HorizontalDisplacement, current, previous);
                }
                #endregion
            }
        }
        else
        {
            // First station: only current is locked, since no predecessor is read or written.
            transaction.Lock(current);
            #region Calculate the missing values in the first measurement
            switch (this.TrajectoryDependantParameter)
            {
                case TrajectoryDependantParameter.MD:
                    // With no predecessor the hole is taken as vertical so far, so MD equals TVD;
                    // a missing TVD defaults MD to 0, and the TVD case below mirrors this.
                    if (!Double.IsNaN(current.TrueVerticalDepth))
                    {
                        current.MeasuredDepth = current.TrueVerticalDepth;
                    }
                    else
                    {
                        current.MeasuredDepth = 0;
                    }

                    break;

                case TrajectoryDependantParameter.TVD:
                    if (!Double.IsNaN(current.MeasuredDepth))
                    {
                        current.TrueVerticalDepth = current.MeasuredDepth;
                    }
                    else
                    {
                        current.TrueVerticalDepth = 0;
                    }

                    break;
                case TrajectoryDependantParameter.Angle:
                    // A first station has no interval above it, so its inclination is fixed at 0.
                    current.Inclination = 0;
                    break;
            }

            // The first station always starts the cumulative displacement at 0.
            current.HorizontalDisplacement = 0;
            #endregion
        }
    }

    /// <summary>
    /// Return the cumulative Horizontal Displacement using the previous HD and Offset calculated between the previous and current measurement
    /// </summary>
    /// <param name="previousHorizonalDisplayment">previous offset in measurements sorted in ascending order of the measured depth.</param>
    /// <param name="previousMeasurement">measurement previous to the current measurement.</param>
    /// <param name="currentMeasurement">current measurement.</param>
    /// <returns>cumulative horizontal displacement.</returns>
    public Double GetCumulativeHorizontalDisplacement(Double previousHorizonalDisplayment, TrajectoryMeasurement previousMeasurement, TrajectoryMeasurement currentMeasurement)
    {
        // A null predecessor returns the incoming displacement unchanged; only a C# null reference
        // is checked here, not the domain null object.
        if (previousMeasurement == null)
        {
            return previousHorizonalDisplayment;
        }

        Double offset;
        // Despite the local name, each helper returns the cumulative value, the previous
        // displacement plus this step's offset.
        if (this.CalculateUsingTangentialMethod)
        {
            offset = TangentialMethodHelper.CalculateOffset(previousHorizonalDisplayment, currentMeasurement, previousMeasurement);
        }
        else
        {
            offset = CurvatureMethodHelper.CalculateOffset(previousHorizonalDisplayment, currentMeasurement, previousMeasurement);
        }

        return offset;
    }

    /// <summary>
    /// Gets a sorted collection of trajectory measurements by measured depth.
    /// </summary>
    /// <param name="trajectory">The trajectory.</param>
    /// <returns>Sorted trajectory measurements as list</returns>
    public static IEnumerable<TrajectoryMeasurement> GetSortedTrajectoryMeasurements(WellTrajectory trajectory)
    {
        var trajecoryMeasurements = new List<TrajectoryMeasurement>();
        // Dependent surveys return an empty list; any other type copies the measurements and sorts
        // them by measured depth as GetSortedMeasurements does.
        if (trajectory.SurveyType != DeviationSurveyType.Dependent)
        {
            trajecoryMeasurements.AddRange(trajectory.Measurements);
            trajecoryMeasurements.Sort((one, two) => one.MeasuredDepth.CompareTo(two.MeasuredDepth));
        }

        return trajecoryMeasurements;
    }

    public override Boolean Equals(Object o)
    {
        // A non-null argument of another type is unequal; null or another WellTrajectory goes on
        // to the == operator.
        var other = o as WellTrajectory;
        if (o != null && ReferenceEquals(other, null))
        {
            return false;
        }

        return this == other;
    }

    public override Int32 GetHashCode()
    {
        // The hash comes from DurableId, so whatever == compares must keep equal objects on the
        // same DurableId for hash-based collections to work.
        return DurableId.GetHashCode();
    }

    public static Boolean operator !=(WellTrajectory wellTrajectory1, WellTrajectory wellTrajectory2)
    {
        // Defined through == so the two operators cannot disagree.
        return !(wellTrajectory1 == wellTrajectory2);
    }

    public static Boolean operator ==(WellTrajectory wellTrajectory1, WellTrajectory wellTrajectory2)
    {
        // Both operands, nulls included, are handled by the shared domain helper.
        return OdtDomainObjectBase.OperatorEqualEqualHelper<WellTrajectory>(wellTrajectory1, wellTrajectory2);
    }
    #endregion

    #region Internal Methods
    /// <summary>
    /// Calculates the distance from the first point to the point of the line through both points at the given vertical position.
    /// </summary>
    /// <param name="firstX">horizontal position of the first point.</param>
    /// <param name="firstY">vertical position of the first point.</param>
    /// <param name="secondX">horizontal position of the second point.</param>
    /// <param name="secondY">vertical position of the second point.</param>
    /// <param name="targetY">vertical position of the intersection.</param>
    /// <returns>distance to the intersection.</returns>
    internal static Double CalculateIntersectionDistance(Double firstX, Double firstY, Double secondX, Double secondY, Double targetY)
    {
        // Solves the line through (firstX, firstY) and (secondX, secondY) for x at targetY.
        // Example: points (0, 0) and (10, 20) with targetY 10 give numerator 100 and denominator
        // 20, so x is 5.
        var numerator = firstX * secondY - secondX * firstY + targetY * (secondX - firstX);
        // Equal vertical positions make this zero, and the double division then gives infinity or
        // NaN instead of throwing.
        var denominator = secondY - firstY;
        var intersectionX = numerator / denominator;
        // The distance between the intersection and the first point comes from
        // Flowline.CalculateMeasuredDistance.
        return Flowline.CalculateMeasuredDistance(intersectionX, targetY, firstX, firstY);
    }
    #endregion

    #region Protected Methods
    protected override void GetAttributeValue(IDictionary<String, OdtDictionaryBase.Getter> dict)
    {
        // Each attribute key is resolved through StringResolver; these getters let generic code
        // read the properties by key.
        dict.Add(StringResolver.Resolve("", 39546), me => (me as WellTrajectory).Is2D);
        dict.Add(StringResolver.Resolve("", 34054), me => (me as WellTrajectory).DeviationRelativeDepth);
        dict.Add(StringResolver.Resolve("", 3846), me => (me as WellTrajectory).TrajectoryDependantParameter);
        dict.Add(StringResolver.Resolve("", 18991), me => (me as WellTrajectory).SurveyType);
        dict.Add(StringResolver.Resolve("", 15364), me => (me as WellTrajectory).CalculateUsingTangentialMethod);
        dict.Add(StringResolver.Resolve("", 45057), me => (me as WellTrajectory).Measurements);
        // DurableId is added only when no getter holds its key yet, since IDictionary.Add throws
        // on a duplicate key.
        if (!dict.ContainsKey(StringResolver.Resolve("", 63954)))
        {
            dict.Add(StringResolver.Resolve("", 63954), me => (me as WellTrajectory).DurableId);
        }

        base.GetAttributeValue(dict);
    }

    protected override void OnUncache()
    {
        base.OnUncache();
        m_Measurements = null;
    }

    protected override void SetAttributeValue(IDictionary<String, OdtDictionaryBase.Setter> dict)
    {
        // Setters use the indexer, so a key that is already present is replaced rather than
        // throwing. They go through the public properties, so the write-access check still runs.
        // Measurements and DurableId have getters above but no setters here.
        dict[StringResolver.Resolve("", 39546)] = (me, value) => (me as WellTrajectory).Is2D = (Boolean)value;
        dict[StringResolver.Resolve("", 34054)] = (me, value) => (me as WellTrajectory).DeviationRelativeDepth = (ReferenceDepthOption)value;
        dict[StringResolver.Resolve("", 3846)] = (me, value) => (me as WellTrajectory).TrajectoryDependantParameter = (TrajectoryDependantParameter)value;
        dict[StringResolver.Resolve("", 18991)] = (me, value) => (me as WellTrajectory).SurveyType = (DeviationSurveyType)value;
        dict[StringResolver.Resolve("", 15364)] = (me, value) => (me as WellTrajectory).CalculateUsingTangentialMethod = (Boolean)value;
        base.SetAttributeValue(dict);
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Returns the implementation-level measurement collection rather than facades.
    /// </summary>
    private IDomainObjectCollection<IImplTrajectoryMeasurement> GetImplMeasurements()
    {
        return Impl.Measurements;
    }

    /// <summary>
    /// Tangential helpers treat each interval as a straight segment at the predecessor's
    /// inclination; null or NaN inputs give NaN instead of an exception.
    /// </summary>
    private static class TangentialMethodHelper
    {
        /// <summary>
        /// calculate missing measured depth of measurement by using corresponding values from previous measurement with the Tangential method
        /// </summary>
        /// <param name="measurement">current measurement.</param>
        /// <param name="previous">measurement previous to the current measurement.</param>
        /// <returns>missing measured depth.</returns>
        public static Double CalculateMD(TrajectoryMeasurement measurement, TrajectoryMeasurement previous)
        {
            // Near π/2 the cosine below approaches zero, so a horizontal predecessor returns NaN
            // rather than a huge MD.
            if (measurement == null || previous == null || Double.IsNaN(previous.Inclination) || DataHelper.AlmostEqual(previous.Inclination, Math.PI / 2, 5)
                || Double.IsNaN(measurement.TrueVerticalDepth) || Double.IsNaN(previous.TrueVerticalDepth) || Double.IsNaN(previous.MeasuredDepth))
            {
                return Double.NaN;
            }

            var tvd = measurement.TrueVerticalDepth - previous.TrueVerticalDepth;
            // Example: previous MD 1000, TVD 1000 and inclination π/3 (cos 0.5) with current TVD
            // 1050 give 50 / 0.5 = 100, so MD is 1100.
            var dumx21 = tvd / Math.Cos(previous.Inclination);
            return previous.MeasuredDepth + dumx21;
        }

        /// <summary>
        /// calculate missing true vertical depth of measurement by using corresponding values from previous measurement with the Tangential method
        /// </summary>
        /// <param name="measurement">current measurement.</param>
        /// <param name="previous">measurement previous to the current measurement.</param>
        /// <returns>missing true vertical depth.</returns>
        public static Double CalculateTVD(TrajectoryMeasurement measurement, TrajectoryMeasurement previous)
        {
            if (measurement == null || previous == null || Double.IsNaN(previous.Inclination) || Double.IsNaN(measurement.MeasuredDepth) || Double.IsNaN(previous.MeasuredDepth) || Double.IsNaN(previous.TrueVerticalDepth))
            {
                return Double.NaN;
            }

            var md = measurement.MeasuredDepth - previous.MeasuredDepth;
            // Example: previous TVD 1000, an MD step of 100 and inclination π/3 give 1000 + 100 ×
            // 0.5 = 1050.
            return previous.TrueVerticalDepth + (md * Math.Cos(previous.Inclination));
        }

        /// <summary>
        /// calculate missing angle of current measurement by using corresponding values from previous measurement with the Tangential method
        /// </summary>
        /// <param name="measurement">current measurement.</param>
        /// <param name="previous">measurement previous to the current measurement.</param>
        /// <returns>missing angle.</returns>
        public static Double CalculateAngle(TrajectoryMeasurement measurement, TrajectoryMeasurement previous)
        {
            if (measurement == null || previous == null || Double.IsNaN(measurement.MeasuredDepth) || Double.IsNaN(previous.MeasuredDepth))
            {
                return Double.NaN;
            }

            var md = measurement.MeasuredDepth - previous.MeasuredDepth;
            // A zero-length step keeps the predecessor's inclination and avoids the division by md
            // below.
            if (DataHelper.AlmostEqual(md, 0))
            {
                return previous.Inclination;
            }

            if (Double.IsNaN(measurement.TrueVerticalDepth) || Double.IsNaN(previous.TrueVerticalDepth))
            {
                return Double.NaN;
            }

            var tvd = measurement.TrueVerticalDepth - previous.TrueVerticalDepth;
            // Straight-down and straight-up steps are set to 0 or π directly instead of going
            // through Acos, where rounding could push the ratio just past ±1.
            if (DataHelper.AlmostEqual(md, tvd))
            {
                return 0;
            }

            if (DataHelper.AlmostEqual(md, -tvd))
            {
                return Math.PI;
            }

            // Acos of a ratio outside [-1, 1] is NaN, so a step with |TVD| larger than MD yields
            // NaN here.
            var angle = Math.Acos(tvd / md);

            return angle;
        }

        /// <summary>
        /// calculate missing horizontal displacement of current measurement by using corresponding values from previous measurement with the Tangential method
        /// </summary>
        /// <param name="previousOffset">previous offset.</param>
        /// <param name="measurement">current measurement.</param>
        /// <param name="previous">measurement previous to the current measurement.</param>
        /// <returns>missing horizontal displacement.</returns>
        public static Double CalculateOffset(Double previousOffset, TrajectoryMeasurement measurement, TrajectoryMeasurement previous)
        {
            if (measurement == null || previous == null || Double.IsNaN(previousOffset)
                || Double.IsNaN(measurement.MeasuredDepth) || Double.IsNaN(previous.MeasuredDepth)
                || Double.IsNaN(measurement.TrueVerticalDepth) || Double.IsNaN(previous.TrueVerticalDepth))
            {
                return Double.NaN;
            }

            var md = measurement.MeasuredDepth - previous.MeasuredDepth;
            var tvd = measurement.TrueVerticalDepth - previous.TrueVerticalDepth;

            // A step whose MD equals its vertical change adds nothing horizontally.
            if (DataHelper.AlmostEqual(md, Math.Abs(tvd)))
            {
                return previousOffset;
            }

            // An MD step shorter than a downward TVD step gives NaN here; for an upward step with
            // md below |tvd|, Math.Sqrt of the negative difference also yields NaN.
            if (md < tvd)
            {
                return Double.NaN;
            }

            // Pythagoras on the step: an MD step of 100 with a TVD step of 60 adds 80 to the
            // previous offset.
            return previousOffset + Math.Sqrt((Math.Pow(md, 2) - Math.Pow(tvd, 2)));
        }
    }

    /// <summary>
    /// Curvature helpers treat each interval as a circular arc between the two inclinations and
    /// fall back to straight-line formulas when the angles match.
    /// </summary>
    private static class CurvatureMethodHelper
    {
        /// <summary>
        /// calculate missing true vertical depth of current measurement by using corresponding values from previous measurement with the Curvature method
        /// </summary>
        /// <param name="measurement">current measurement.</param>
        /// <param name="previous">measurement previous to the current measurement.</param>
        /// <returns>cumulative true vertical depth.</returns>
        public static Double CalculateTVD(TrajectoryMeasurement measurement, TrajectoryMeasurement previous)
        {
            if (measurement == null || previous == null || Double.IsNaN(previous.TrueVerticalDepth) || Double.IsNaN(measurement.MeasuredDepth) || Double.IsNaN(previous.MeasuredDepth) || Double.IsNaN(previous.Inclination))
            {
                return Double.NaN;
            }

            var actualTvd = previous.TrueVerticalDepth;
            var deltaMd = measurement.MeasuredDepth - previous.MeasuredDepth;
            var deltaAngle = measurement.Inclination - previous.Inclination;
            // Equal inclinations mean a straight segment; this branch also avoids dividing by a
            // zero deltaAngle.
            if (DataHelper.AlmostEqual(deltaAngle, 0))
            {
                return actualTvd + (deltaMd * Math.Cos(previous.Inclination));
            }

            // A NaN current inclination makes deltaAngle NaN, so it is turned away here before the
            // arc formula.
            if (Double.IsNaN(measurement.Inclination))
            {
                return Double.NaN;
            }

            var sumAngle = measurement.Inclination + previous.Inclination;

            // Arc TVD example: inclinations 0 and π/2 with an MD step of 100 give 2 × 100 / (π/2)
            // ≈ 127.32, times sin(π/4)·cos(π/4) = 0.5, so about 63.66 is added.
            return actualTvd + (2 * deltaMd / deltaAngle * (Math.Sin(deltaAngle / 2) * Math.Cos(sumAngle / 2)));
        }

        /// <summary>
        /// calculate missing horizontal displacement of current measurement by using corresponding values from previous measurement with the Curvature method
        /// </summary>
        /// <param name="previousOffset">previous offset.</param>
        /// <param name="measurement">current measurement.</param>
        /// <param name="previous">measurement previous to the current measurement.</param>
        /// <returns>missing horizontal displacement.</returns>
        public static Double CalculateOffset(Double previousOffset, TrajectoryMeasurement measurement, TrajectoryMeasurement previous)
        {
            if (measurement == null || previous == null || Double.IsNaN(previousOffset)
                || Double.IsNaN(measurement.MeasuredDepth) || Double.IsNaN(previous.MeasuredDepth)
                || Double.IsNaN(measurement.TrueVerticalDepth) || Double.IsNaN(previous.TrueVerticalDepth))
            {
                return Double.NaN;
            }

            var deltaMd = measurement.MeasuredDepth - previous.MeasuredDepth;
            var deltaTvd = measurement.TrueVerticalDepth - previous.TrueVerticalDepth;
            var deltaAngle = measurement.Inclination - previous.Inclination;
            // Missing inclinations count as 0, so the offset falls through to the straight-line
            // branch instead of returning NaN.
            if (Double.IsNaN(deltaAngle))
            {
                deltaAngle = 0;
            }

            var sumAngle = previous.Inclination + measurement.Inclination;
            if (Double.IsNaN(sumAngle))
            {
                sumAngle = 0;
            }

            if (!Double.IsNaN(deltaMd))
            {
                if (!DataHelper.AlmostEqual(deltaAngle, 0d))
                {
                    // Same inputs as the CalculateTVD example, inclinations 0 and π/2 with an MD
                    // step of 100, add about 127.32 × sin(π/4)·sin(π/4) ≈ 63.66 horizontally.
                    return previousOffset + (2 * deltaMd / deltaAngle * Math.Sin(deltaAngle / 2) * Math.Sin(sumAngle / 2));
                }

                if (!Double.IsNaN(deltaTvd))
                {
                    // Straight segment: Pythagoras on the MD and TVD steps, where equal steps add
                    // nothing.
                    return DataHelper.AlmostEqual(deltaMd, deltaTvd)
                               ? previousOffset : previousOffset + Math.Sqrt(Math.Pow(deltaMd, 2) - Math.Pow(deltaTvd, 2));
                }
            }

            return Double.NaN;
        }
    }
    #endregion
    /// <summary>
    /// Carries a single name value as the create arguments for this type.
    /// </summary>
    [ExcludeFromCodeCoverage]
public class WellTrajectoryCreateArgs : ICreateArgs
{
 private String m_Name;

 public String name
 {
  get { return m_Name; }
  set{ m_Name = value; }
 } 
}

}
}
