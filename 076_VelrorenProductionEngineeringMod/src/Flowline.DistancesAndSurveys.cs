/*
 * Keeps a flowline's simple-model inputs (horizontal and measured distance, elevation difference,
 * undulation rate, seabed depth and platform height) consistent with its deviation and geothermal
 * survey points. It also selects which correlation, heat transfer, corrosion and MAOP model is
 * active: the flowline's override or the network model's default. Initialize subscribes
 * HandleFlowlineChangingEvent to the Changing event. The handler turns the changed property names
 * into flags, then recomputes the dependent distance, rebuilds both surveys for the simple model
 * and pulls ambient data from the network model through UpdateFromGlobalData. A freeze counter and
 * a suspended subscription stop the handler's own writes from re-entering it, and writes lock each
 * object in a current or newly opened transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Linq;
using System.Transactions;
using System.Windows.Threading;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using PlanePoint = Velroren.Production.Engineering.Model.StandardDomain.DoublePair;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class Flowline
	{
		public const string MessageCenterCategory = "MessageCenter";
		/// <summary>
		/// Names whose change marks the simple-model deviation survey for regeneration. The check
		/// runs after the switch for every changed name, so a listed name triggers regeneration
		/// even when its case does nothing else, such as SeabedDepth on a non-riser.
		/// UseGlobalSettings and UseGISData are not listed and set their flags inside the switch
		/// instead.
		/// </summary>
		public static readonly ImmutableHashSet<string> SimpleModelInputProperties =
			ImmutableHashSet
			.ToImmutableHashSet(
			new HashSet<string>()
			{
				"ShowAsRiser",
				"DetailedModel",
				"PlatformHeight",
				"SeabedDepth",
				"UndulationRate",
				"HorizontalDistance",
				"MeasuredDistance",
				"ElevationDifference",
				"AmbientWaterTemperature",
				"AmbientAirTemperature",
				"AmbientTemperatureOptions",
				"AmbientFluidType",
				"WaterInterpolationMethod",
				"IsDowncomer",
				"DepthAtStart",
			});

		/// <summary>
		/// Recorded in Initialize. While true, UpdateFlowlineProperties skips the global air and
		/// water data and the pipe defaults, so a clone keeps the values it was copied with.
		/// </summary>
		private bool _isCloning;

		/// <summary>
		/// Subscription to this flowline's Changing event. It is suspended while the handler and
		/// UpdateFromGlobalData write properties, so those writes do not call the handler again;
		/// SuspendChangingSubscription gives callers the same suspension.
		/// </summary>
		private ISubscription flowlineChangingEventHandler;

		/// <summary>
		/// Nesting depth of Freeze calls; HandleFlowlineChangingEvent returns at once while it is
		/// above zero.
		/// </summary>
		private int freezeCount;

		#region Constructors

		/// <summary>
		/// Initializes the <see cref="Flowline"/> instance.
		/// </summary>
		public override void Initialize(bool isCreate, bool isCloning)
		{
			base.Initialize(isCreate, isCloning);

			this._isCloning = isCloning;

			// Only a fresh creation that is not a clone gets defaults and a new Pipe section. A
			// clone or a loaded object keeps its stored values.
			if (isCreate && !isCloning)
			{				
				Section = Infrastructure.Toolkit.Common.FacadeAccessor.Create<Pipe>(this.DataSource);
				// Matches the DefaultValue attribute on UndulationRate.
				UndulationRate = 10;
				ElevationDifference = 0;
				GeothermalSurveyIndex = DistanceType.horizontalDistance;
				UseGlobalSettings = true;
				OverrideCorrosion = false;
				OverrideMAOP = false;
				// Runs after the defaults above are set, so the network data and the local
				// constraint see them.
				UpdateFlowlineProperties();

			}

			// Override objects are built for every new object, clones included, but only while a
			// workspace is open.
			if (isCreate && WorkspaceDataRoot.Current != null)
			{
				Network.CreateCorrelationsAndHeatTransfer(this);   // Create override flow correlation and override heat transfer options on the flowline...
				Network.CreateCorrosionOverride(this);
				CopyMAOPOverrideModelFromModel(this);
			}

			//Set the parenting pipe...
			Section.ParentFlowline = this;

			// Created last, so the property writes made earlier in Initialize never reach
			// HandleFlowlineChangingEvent. The two lambdas attach and detach the handler on the
			// Changing event.
			flowlineChangingEventHandler = new StandardEventSubscription<Flowline, DomainObjectChangeEventArgs>(this, HandleFlowlineChangingEvent,
				(flowline, handlerToAdd) => flowline.Changing += handlerToAdd, (flowline, handlerToRemove) => flowline.Changing -= handlerToRemove, false);
		}

		/// <summary>
		/// Gives the flowline its own version of the model's DefaultMAOPModel, named with a new
		/// GUID string, but only when it has no override yet. OverrideMAOP is reset to false either
		/// way, so ActiveMAOPModel keeps returning the default until the user switches.
		/// </summary>
		private void CopyMAOPOverrideModelFromModel(IMAOPModelSupport flowline)
		{
			if (WorkspaceDataRoot.Current == null || WorkspaceDataRoot.Current.Model == null)
			{
				return;
			}

			var model = WorkspaceDataRoot.Current.Model;

			using (var transaction = NuDataManager.NewTransaction())
			{
				transaction.Lock(flowline);
				// A flowline that already has an override keeps it, and no copy is made when the
				// model has no default.
				if (flowline.OverrideMAOPModel == null && model.DefaultMAOPModel != null)
				{
					flowline.OverrideMAOPModel = Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion<MAOPModel>(model.DefaultMAOPModel, Guid.NewGuid().ToString());
				}
				flowline.OverrideMAOP = false;
				transaction.Commit();
			}
		}
		#endregion


		/// <summary>
		/// Updates the flowline properties based on the state of the network
		/// </summary>
		private void UpdateFlowlineProperties()
		{
			// For a clone, ambient data and pipe defaults are skipped, but the local constraint
			// below is still created whenever a network exists.
			if (this.Network != null && !_isCloning)
			{
				UpdateFromGlobalAirOrWaterData();
				if (Section != null)
				{
					// Section is locked in the ambient transaction before InitializeDefaults
					// writes to it, reading values from the network model.
					NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext).Lock(Section);
					Section.InitializeDefaults(this.Network.Model);
				}
			}

			if (this.Network != null)
			{
				CreateLocalConstraint();
			}
		}

		#region Flowline changed event
		/// <summary>
		/// Disposing the returned object resumes handling, so callers can batch property writes
		/// without surveys being rebuilt after each one.
		/// </summary>
		public IDisposable SuspendChangingSubscription()
		{
			return this.flowlineChangingEventHandler.Suspend();
		}

		/// <summary>
		/// Collects flags across all changed names and acts once after the loop. Example:
		/// HorizontalDistance changes on a simple subsea flowline. UpdateDependentDistance
		/// recalculates MeasuredDistance, and the water fluid type requests a global refresh. That
		/// refresh forces the deviation survey to be regenerated, then the geothermal survey, and
		/// finally UpdateFromGlobalAirOrWaterData runs if UseGlobalSettings is set.
		/// </summary>
		private void HandleFlowlineChangingEvent(object sender, DomainObjectChangeEventArgs e)
		{
			// Freeze is held by this handler itself and by UpdateFromGlobalData, so a change
			// raised while either runs is ignored.
			if (IsFrozen())
			{
				return;
			}

			bool needRegenerateDeviationSurvey = false;
			bool needUpdatedFromGlobal = false;
			bool needRegenerateGeothermalSurvey = false;
			bool isFlowlineTypeChanged = false;

			// The subscription suspension and the freeze are both held for the whole batch of
			// reactions below.
			using (flowlineChangingEventHandler.Suspend())
			{
				Freeze();

				foreach (string propertyName in e.PropertyNames)
				{
					switch (propertyName)
					{
						case "Name":
							// The pipe section's name follows the flowline's name; the inequality
							// check avoids an unneeded lock and write.
							if (Section != null && Section.Name != this.Name)
							{
								NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext).Lock(Section);
								Section.Name = this.Name;
							}

							break;
						case "Network":
							// Assigning a network reruns the setup that needs one: global data,
							// pipe defaults and the local constraint.
							UpdateFlowlineProperties();
							break;
						case "MeasuredDistance":
						case "HorizontalDistance":
							UpdateDependentDistance();
							// A distance edit refreshes ambient data only for risers and water
							// flowlines, whose geothermal points come from seawater gradient data
							// over the survey's depth range.
							needUpdatedFromGlobal |= this.ShowAsRiser || this.AmbientFluidType == AmbientFluidType.Water;

							break;
						case "ElevationDifference":
							// For a riser, ElevationDifference is derived from SeabedDepth plus
							// PlatformHeight, so a direct edit only requests a refresh and no
							// distance is recomputed.
							if (!this.ShowAsRiser)
							{
								UpdateDependentDistance();
								needUpdatedFromGlobal |= this.AmbientFluidType == AmbientFluidType.Water;
							}
							else
							{
								needUpdatedFromGlobal = true;
							}

							break;
						case "SeabedDepth":
						case "PlatformHeight":
							// For a non-riser these two values do not feed the elevation. The
							// break leaves only the SimpleModelInputProperties check below to act.
							if (!this.ShowAsRiser)
							{
								break;
							}

							// Example: SeabedDepth 100 and PlatformHeight 20 give
							// ElevationDifference 120. The subscription is suspended, so this
							// write does not come back into the handler.
							this.ElevationDifference = this.SeabedDepth + this.PlatformHeight;
							UpdateDependentDistance();
							// Must regenerate deviation survey so dependent properties are updated
							needUpdatedFromGlobal = true;
							break;

						case "DetailedModel":
							// Leaving the detailed model derives the simple inputs from the
							// current survey points; entering it refreshes the ambient data.
							if (!this.DetailedModel)
							{
								this.UpdateDistanceSimpleInput();
							}
							else
							{
								this.UpdateFromGlobalAirOrWaterData();
							}

							// A non-riser water flowline that uses global settings treats vertical
							// survey values as depth.
							if (this.IsSubseaFlowline && this.UseGlobalSettings)
							{
								this.UseDepth = true;
							}

							needUpdatedFromGlobal = true;
							break;
						case "UseGlobalSettings":
							// Toggling global settings requests every regeneration, including the
							// geothermal refresh below, whether the setting was turned on or off.
							needUpdatedFromGlobal = true;
							needRegenerateDeviationSurvey = true;
							needRegenerateGeothermalSurvey = true;
							break;
						case "AmbientFluidType":
							// A fluid type change copies heat transfer settings to the new medium
							// at once, and its flag forces both simple-model surveys to be rebuilt
							// below.
							isFlowlineTypeChanged = true;
							ConvertFlowlineType();
							break;
						case "UndulationRate":
							UpdateDependentDistance();
							needUpdatedFromGlobal = true;
							break;
						case "DepthAtStart":
						// UseGISData is not in SimpleModelInputProperties; its refresh flag still
						// causes deviation regeneration through the step below.
						case "UseGISData":
							needUpdatedFromGlobal = true;
							break;
					}

					//Some properties require the dependent properties to be updated.
					if (SimpleModelInputProperties.Contains(propertyName))
					{
						needRegenerateDeviationSurvey = true;
					}
				}

				// A global refresh can change the inputs the profile depends on, so it always
				// implies a new deviation survey.
				if (needUpdatedFromGlobal)
				{
					needRegenerateDeviationSurvey = true;
				}

				// Only the simple model has its surveys regenerated; in the detailed model the
				// existing points stay as they are.
				if ((needRegenerateDeviationSurvey || isFlowlineTypeChanged) && !this.DetailedModel)
				{
					this.GenerateDeviationSurveyForSimpleModel(false);
				}

				// Runs after the deviation survey because the geothermal generators read the new
				// deviation points' distances and elevations.
				if ((needRegenerateDeviationSurvey || isFlowlineTypeChanged) && !this.DetailedModel)
				{
					this.GenerateGeothermalSurveyForSimpleModel(false);
				}

				// needRegenerateGeothermalSurvey is set only by a UseGlobalSettings change, so
				// that toggle refreshes even when global settings were just switched off.
				if (needRegenerateGeothermalSurvey || (needUpdatedFromGlobal && this.UseGlobalSettings))
				{
					this.UpdateFromGlobalAirOrWaterData();
				}

				// Placed inside the using block, so the freeze is released before the subscription
				// resumes.
				UnFreeze();
			}
		}

		/// <summary>
		/// Carries heat transfer settings over to the new ambient medium. The new medium's U type
		/// copies the old one, except that bare-in-water and bare-in-air map to each other. The new
		/// user U coefficient takes the old medium's actual value. A detailed non-riser first gets
		/// a two-point geothermal survey at one temperature. In the simple model, the ambient
		/// temperature is copied between air and water unless global settings supply it.
		/// </summary>
		public void ConvertFlowlineType()
		{
			if (this.UseGlobalSettings)
			{
				this.UpdateFromGlobalAirOrWaterData();
			}

			if (this.DetailedModel && !this.ShowAsRiser)
			{
				List<GeothermalSurvey> flowlineGeoSurveyPoints = GetSortedGeoSurveys().ToList<GeothermalSurvey>();
				// Uses the temperature of the point with the largest horizontal distance, or
				// AmbientWaterTemperature when there are no points. Example: points at 0 (15) and
				// 500 (12) give 12 for both new points.
				double ambTemp = !flowlineGeoSurveyPoints.Any() ? this.AmbientWaterTemperature : flowlineGeoSurveyPoints.Last().Temperature;
				this.InternalGenerateGeothermalSurveyForFlowline(ambTemp);
				var hTtransaction = Util.WriteAccess(this);
				hTtransaction.Lock(this.Section.HeatTransfer);
				if (this.AmbientFluidType == AmbientFluidType.Air)
				{
					this.Section.HeatTransfer.UTypeAir = this.Section.HeatTransfer.UTypeWater == PipeSurrounding.BareInWater
						? PipeSurrounding.BareInAir
						: this.Section.HeatTransfer.UTypeWater;
					this.Section.HeatTransfer.UCoeffUserAir = this.Section.HeatTransfer.UCoeffWaterActual;
				}
				else
				{
					this.Section.HeatTransfer.UTypeWater = this.Section.HeatTransfer.UTypeAir == PipeSurrounding.BareInAir
						? PipeSurrounding.BareInWater
						: this.Section.HeatTransfer.UTypeAir;
					this.Section.HeatTransfer.UCoeffUserWater = this.Section.HeatTransfer.UCoeffAirActual;
				}
			}

			// Becoming subsea sets UseDepth, but becoming an air flowline does not clear it.
			if (this.IsSubseaFlowline)
			{
				this.UseDepth = true;
			}

			if (!this.DetailedModel)
			{
				var hTtransaction = Util.WriteAccess(this);
				hTtransaction.Lock(this.Section.HeatTransfer);
				if (this.AmbientFluidType == AmbientFluidType.Air)
				{
					// With global settings, UpdateFromGlobalAirOrWaterData has already set the
					// temperature, so the old medium's value is copied only when settings are
					// local.
					if (!this.UseGlobalSettings)
					{
						this.AmbientAirTemperature = this.AmbientWaterTemperature;
					}
					this.Section.HeatTransfer.UTypeAir = this.Section.HeatTransfer.UTypeWater == PipeSurrounding.BareInWater
						? PipeSurrounding.BareInAir
						: this.Section.HeatTransfer.UTypeWater;
					this.Section.HeatTransfer.UCoeffUserAir = this.Section.HeatTransfer.UCoeffWaterActual;
				}
				else
				{
					if (!this.UseGlobalSettings)
					{
						this.AmbientWaterTemperature = this.AmbientAirTemperature;
					}
					this.Section.HeatTransfer.UTypeWater = this.Section.HeatTransfer.UTypeAir == PipeSurrounding.BareInAir
						? PipeSurrounding.BareInWater
						: this.Section.HeatTransfer.UTypeAir;
					this.Section.HeatTransfer.UCoeffUserWater = this.Section.HeatTransfer.UCoeffAirActual;
				}
			}
		}

		/// <summary>
		/// Recalculates the dependent distance of the simple model inside the current transaction.
		/// </summary>
		private void UpdateDependentDistance()
		{
			// Without a transaction holding this flowline, nothing is recalculated.
			// EnterSurveyLength chooses the input. When true, MeasuredDistance is the input and
			// HorizontalDistance is solved by bisection. When false, MeasuredDistance is the path
			// length of the undulating profile over the given HorizontalDistance.
			var transaction = NuDataManager.TransactionManager.GetTransaction(this);
			if (transaction == null)
			{
				return;
			}

			if (EnterSurveyLength)
			{
				HorizontalDistance = CalculateHorizontalDistanceWithUndulation();
				return;
			}

			MeasuredDistance = this.CalculateMeasuredDistanceWithUndulation();
		}

		/// <summary>
		/// Fills whichever of the two distances is NaN from the other, each write in its own
		/// transaction. Nothing happens in the detailed model, or when both values are set or both
		/// are NaN.
		/// </summary>
		public void UpdateDistancesForSimpleMode()
		{
			if (DetailedModel)
			{
				return;
			}

			if (DataHelper.IsNaN(HorizontalDistance) && !DataHelper.IsNaN(MeasuredDistance))
			{
				TransactionHelper.InsideTransaction(this, t =>
				{
					this.HorizontalDistance = CalculateHorizontalDistanceWithUndulation();
					return;
				});
			}

			// After the first branch, MeasuredDistance is still numeric, so at most one of the two
			// branches runs.
			if (!DataHelper.IsNaN(HorizontalDistance) && DataHelper.IsNaN(MeasuredDistance))
			{
				TransactionHelper.InsideTransaction(this, t =>
				{
					MeasuredDistance = this.CalculateMeasuredDistanceWithUndulation();
				});
			}
		}

		/// <summary>
		/// A NaN elevation gives NaN; otherwise depth is measured against the first survey point's
		/// elevation.
		/// </summary>
		public double GetDepth(double elevation)
		{
			if (!double.IsNaN(elevation))
			{
				return GetDepth(elevation, this.FirstElevationValue());
			}

			return double.NaN;
		}

		public double GetDepth(double elevation, double firstElevationValue)
		{
			// Example: DepthAtStart 100, first elevation 0 and elevation -20 give depth 120;
			// SetDepth uses the inverse of this formula.
			return this.GetDepthAtStart() - elevation + firstElevationValue;
		}

		public double GetDepthAtStart()
		{
			// A detailed model on GIS data, or a NaN DepthAtStart, counts as depth 0 at the start.
			if (DetailedModel && UseGISData)
			{
				return 0;
			}
			else if (!double.IsNaN(DepthAtStart))
			{
				return DepthAtStart;
			}

			return 0;
		}
		public void SetDepth(DeviationSurvey deviationSurvey, double depth)
		{
			this.SetDepth(deviationSurvey, depth, FirstElevationValue());
		}

		/// <summary>
		/// Converts a depth entered for one deviation point into an elevation. For the first point
		/// by Id, the depth becomes DepthAtStart and the elevation is 0. For any other point,
		/// elevation is DepthAtStart minus depth plus the first elevation. Example: DepthAtStart
		/// 100, first elevation 0 and depth 130 give elevation -30. The list must hold at least one
		/// point, since First is called on it.
		/// </summary>
		private void SetDepth(DeviationSurvey deviationSurvey, double depth, double firstElevationValue)
		{
			IOrderedEnumerable<BasicDeviationSurvey> deviationSurveyPoints = this.DeviationSurveys.OrderBy(x => x.Id);
			bool isFirstdeviationSurveyPoint = (DeviationSurvey)deviationSurveyPoints.First() == deviationSurvey;
			// Read before the write, so the second pass can find each other point's old depth.
			double oldDepth = GetDepthAtStart();

			using (var transaction = NuDataManager.NewTransaction())
			{
				transaction.Lock(this);
				transaction.Lock(deviationSurvey);
				if (isFirstdeviationSurveyPoint)
				{
					if (!double.IsNaN(depth))
					{
						this.DepthAtStart = depth;
					}

					deviationSurvey.Elevation = 0;
				}
				else
				{
					//We want to keep the first deviation survey point first point as x=0, y= waterDepth
					double elevation = (this.GetDepthAtStart() - depth) + firstElevationValue;
					deviationSurvey.Elevation = elevation;
				}

				transaction.Commit();
			}

			// Changing the start depth shifts every other numeric point so its depth stays the
			// same. Example: DepthAtStart goes from 100 to 110, and a point at elevation -30
			// (depth 130) moves to -20, still at depth 130.
			if (isFirstdeviationSurveyPoint)
			{
				IEnumerable<BasicDeviationSurvey> otherDeviationSurveyPoints = this.DeviationSurveys.Where(e => e != null && (DeviationSurvey)e != deviationSurvey && !double.IsNaN(e.Elevation));
				using (var transaction = NuDataManager.NewTransaction())
				{
					transaction.Lock(this);
					foreach (BasicDeviationSurvey deviationSurveyPoint in otherDeviationSurveyPoints)
					{
						transaction.Lock(deviationSurveyPoint);
						// The point's old depth, computed with the old DepthAtStart and the
						// reference elevation passed in.
						double otherElevation = oldDepth - deviationSurveyPoint.Elevation + firstElevationValue;
						deviationSurveyPoint.Elevation = this.GetDepthAtStart() - otherElevation + FirstElevationValue();
					}

					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Reference elevation for depth conversion. It is non-zero only for a subsea flowline
		/// whose first point by Id has a numeric elevation and whose DepthAtStart is numeric and
		/// not about 0; every other case gives 0.
		/// </summary>
		public double FirstElevationValue()
		{
			double value = 0;
			if (this.IsSubseaFlowline)
			{
				IOrderedEnumerable<BasicDeviationSurvey> deviationSurveyPoints = this.DeviationSurveys.OrderBy(x => x.Id);
				value = deviationSurveyPoints.FirstOrDefault() == null ? 0 : deviationSurveyPoints.First().Elevation;
				if (double.IsNaN(value) || DataHelper.AlmostEqual(DepthAtStart, 0) || double.IsNaN(DepthAtStart))
				{
					value = 0;
				}
			}

			return value;
		}


		/// <summary>
		/// Straight-line length between the two points, the second defaulting to the origin.
		/// Differences are rounded to 5 decimals, and an axis-aligned pair returns the absolute
		/// difference. Example: (3, 4) to the origin gives 5. Any NaN input gives NaN.
		/// </summary>
		public static double CalculateMeasuredDistance(double x1, double y1, double x2 = 0.0,
													   double y2 = 0.0)
		{
			if (double.IsNaN(x1) || double.IsNaN(x2) || double.IsNaN(y1) || double.IsNaN(y2))
			{
				return double.NaN;
			}

			var deltaX = Math.Round(x2 - x1, 5);
			var deltaY = Math.Round(y2 - y1, 5);

			if (deltaX.Equals(0))
			{
				return Math.Abs(deltaY);
			}
			else if (!deltaY.Equals(0))
			{
				return Math.Sqrt(Math.Pow(deltaX, 2) + Math.Pow(deltaY, 2));
			}

			return Math.Abs(deltaX);
		}

		private double CalculateMeasuredDistanceWithUndulation()
		{
			return CalculateMeasuredDistanceWithUndulation(this.UndulationRate, this.HorizontalDistance, this.ElevationDifference);
		}

		/// <summary>
		/// Sums the segment lengths of the undulating profile. Example: horizontal distance 500,
		/// elevation 0 and rate 10 give points (0,0), (250,2.5) and (500,0). The length is 2 ×
		/// √(250² + 2.5²) ≈ 500.025.
		/// </summary>
		private static double CalculateMeasuredDistanceWithUndulation(double undulationRate, double horizontalDistance,
																	  double elevationDifference)
		{
			if (double.IsNaN(horizontalDistance) || double.IsNaN(elevationDifference) || double.IsNaN(undulationRate))
			{
				return double.NaN;
			}

			double[,] surveyPoints;

			// The bool result is not needed: after the NaN guard above, the generator always
			// returns true.
			GenerateDetailedFlowlineProfile(horizontalDistance, elevationDifference, undulationRate, out surveyPoints);

			double length = 0;
			for (int i = 1; i < surveyPoints.GetLength(0); i++)
			{
				double x_diff = surveyPoints[i, 0] - surveyPoints[i - 1, 0];
				double y_diff = surveyPoints[i, 1] - surveyPoints[i - 1, 1];
				length += Math.Sqrt(x_diff * x_diff + y_diff * y_diff);
			}

			return length;
		}

		/// <summary>
		/// Horizontal leg of a right triangle, √(ΔMD² − Δelevation²), with both differences rounded
		/// to 5 decimals. Example: measured 5 and elevation 3 give 4. When the elevation difference
		/// exceeds the measured one, Math.Sqrt of the negative value yields NaN.
		/// </summary>
		public static double CalculateHorizontalDistance(double md1, double e1, double md2 = 0.0,
														 double e2 = 0.0)
		{
			if (double.IsNaN(md1) || double.IsNaN(e1) || double.IsNaN(md2) || double.IsNaN(e2))
			{
				return double.NaN;
			}

			var deltaX = Math.Round(md2 - md1, 5);
			var deltaY = Math.Round(e2 - e1, 5);

			if (deltaX == deltaY)
			{
				return 0;
			}
			else
			{
				return Math.Sqrt(Math.Pow(deltaX, 2) - Math.Pow(deltaY, 2));
			}
		}

		/// <summary>
		/// Finds by bisection the horizontal distance whose undulating path length equals
		/// MeasuredDistance. The upper bound starts at the straight-line horizontal distance,
		/// because undulation only lengthens the path. The search ends when the bracket shrinks
		/// below 1e-8 of that bound or after 100 steps, and the midpoint is returned. A NaN input
		/// gives NaN without iterating. An exact match leaves both bounds unchanged, so the same
		/// midpoint is returned when the cap is reached.
		/// </summary>
		private double CalculateHorizontalDistanceWithUndulation()
		{
			var measuredDistance = CalculateHorizontalDistance(this.MeasuredDistance, this.ElevationDifference);
			var start = 0.0;
			var end = measuredDistance;
			var tempMeasuredDistance = measuredDistance * 0.5;
			var precision = measuredDistance * 1.0e-8;

			for (var i = 0; (measuredDistance - start > precision) && (i < 100); i++)
			{
				var calcMd = CalculateMeasuredDistanceWithUndulation(this.UndulationRate, tempMeasuredDistance, this.ElevationDifference);

				// A path longer than the target means the horizontal guess is too large, so the
				// upper bound moves down; a shorter path moves the lower bound up.
				if (calcMd > this.MeasuredDistance)
				{
					measuredDistance = tempMeasuredDistance;
				}
				else if (calcMd < this.MeasuredDistance)
				{
					start = tempMeasuredDistance;
				}

				tempMeasuredDistance = (measuredDistance + start) * 0.5;
			}

			return tempMeasuredDistance;
		}
		/// <summary>
		/// Updates flowline properties from network properties
		/// </summary>
		public void UpdateFromGlobalAirOrWaterData()
		{
			// Opens and commits its own transaction so it can be called from places that hold
			// none.
			using (var transaction = NuDataManager.NewTransaction())
			{
				transaction.Lock(this);
				UpdateFromGlobalData();
				transaction.Commit();
			}
		}

		/// <summary>
		/// Updates the flowline properties from network global properties.
		/// </summary>
		/// <param name="cumulativeHorizontalDistances">An null allowed double array of cumulative horizontal distances.</param>
		public void UpdateFromGlobalData(double[] cumulativeHorizontalDistances = null)
		{
			// Copies wind speed, soil conductivity and ambient temperature from the network model,
			// then rebuilds the geothermal survey. Risers and water flowlines use seawater
			// gradient data; air flowlines get a constant two-point survey. Network and Section
			// must be set. The distance array is used only in the air case, replacing the
			// deviation survey's horizontal distances.
			using (flowlineChangingEventHandler.Suspend())
			{
				this.Freeze();
				{
					var hTtransaction = Util.WriteAccess(this);
					hTtransaction.Lock(Section.HeatTransfer);

					UpdateSurroundingFluidVelocity();
					UpdateGroundConductivity();
					UpdateAmbientFluidTemperature();
					if (this.ShowAsRiser || this.AmbientFluidType == AmbientFluidType.Water)
					{
						UpdateGeothermalSurveyToInterpolatedValues();
					}
					else
					{
						UpdateGeothermalSurveyToConstant(cumulativeHorizontalDistances);
					}
				}

				this.UnFreeze();
			}
		}			
		/// <summary>
		/// Builds the geothermal survey from seawater gradient rows within the depth range of the
		/// valid deviation points, ordered by DepthMSL. Each row becomes a point whose
		/// HorizontalDistance holds the depth, with the row's current velocity and temperature.
		/// Existing points are reused by Id order, and any left over are deleted. With no valid
		/// deviation points the row set is empty, so every existing point is deleted.
		/// </summary>
		private void UpdateGeothermalSurveyToInterpolatedValues()
		{
			var transaction = Util.WriteAccess(this);

			var domain = this.Network.Model;
			IEnumerable<SeawaterGradientData> seawaterGradientDataCollection;
			// Filter SeawaterGradientData based deviationSurvey
			List<DeviationSurvey> filteredBasicDeviationSurveyCollection = this.GetSortedDeviationSurvey(true).ToList();
			if (filteredBasicDeviationSurveyCollection.Any())
			{
				double lowerLimit;
				double upperLimit;
				this.GetDeviationSurveysElevationLimits(out lowerLimit, out upperLimit);
				seawaterGradientDataCollection = domain.GetReadOnlySelectedSeawaterGradientData(lowerLimit, upperLimit);
			}
			else
			{
				seawaterGradientDataCollection = Enumerable.Empty<SeawaterGradientData>();
			}

			IOrderedEnumerable<SeawaterGradientData> filteredSeawaterGradientDataCollection = seawaterGradientDataCollection.Where(x => x != null).OrderBy(x => x.DepthMSL);
			// The simple model keeps only the shallowest and deepest rows once there are three or
			// more; two rows are kept as they are.
			if (!this.DetailedModel && filteredSeawaterGradientDataCollection.Count() >= 3)
			{
				filteredSeawaterGradientDataCollection = new List<SeawaterGradientData>
				{
					filteredSeawaterGradientDataCollection.FirstOrDefault(),
					filteredSeawaterGradientDataCollection.LastOrDefault()
				}.OrderBy(x => x.DepthMSL);
			}

			int index = 0;
			double sum = 0.0;
			double lengthSum = 0.0;
			int count = 0;
			List<FlowlineGeothermalSurvey> newFlowlineGeothermalSurveyPointsCollection = new List<FlowlineGeothermalSurvey>();
			FlowlineGeothermalSurvey previousGeoSurveyPoint = null;
			foreach (SeawaterGradientData addedSeawaterGardiendData in filteredSeawaterGradientDataCollection)
			{
				FlowlineGeothermalSurvey geoSurveyPoint = CreateOrUpdateGeothermalSurveyPoint(index, addedSeawaterGardiendData.CurrentVelocity,
					addedSeawaterGardiendData.DepthMSL, addedSeawaterGardiendData.SeawaterTemperature);

				if (geoSurveyPoint != null)
				{
					if (previousGeoSurveyPoint != null)
					{
						// Trapezoid rule: the mean temperature of two neighbours times their
						// distance. Example: points at 100 (10) and 200 (6) add 800 to sum and 100
						// to lengthSum, so the average is 8.
						sum = sum +
							  (((previousGeoSurveyPoint.Temperature + geoSurveyPoint.Temperature) * 0.5) *
							   (Math.Abs(geoSurveyPoint.HorizontalDistance - previousGeoSurveyPoint.HorizontalDistance)));
						lengthSum = lengthSum +
									(Math.Abs(geoSurveyPoint.HorizontalDistance - previousGeoSurveyPoint.HorizontalDistance));
					}

					newFlowlineGeothermalSurveyPointsCollection.Add(geoSurveyPoint);
					count++;
					previousGeoSurveyPoint = geoSurveyPoint;
				}

				index++;
			}

			// Delete extra points if more created previously
			List<FlowlineGeothermalSurvey> flowlineGeothermalSurveys =
				GetGeoSurveys().Except(newFlowlineGeothermalSurveyPointsCollection).ToList();
			// Reused points are the same objects, so Except leaves only the surplus points from an
			// earlier, longer survey.
			foreach (FlowlineGeothermalSurvey flowlineGeothermalSurvey in flowlineGeothermalSurveys)
			{
				transaction.Lock(flowlineGeothermalSurvey);
				FlowlineGeothermalSurveyAccessor.GetFacadeAccessor(this.FacadeAccessor.Host).Delete(flowlineGeothermalSurvey);
			}

			// count > 0 protects Last and the division. A single row uses its own temperature
			// because lengthSum would be 0; a riser takes the deepest point's temperature.
			if (!this.DetailedModel && count > 0)
			{
				List<FlowlineGeothermalSurvey> allGeoSurveys = GetSortedGeoSurveys().ToList();
				this.AmbientWaterTemperature = this.ShowAsRiser ? allGeoSurveys.Last().Temperature : count == 1
					? filteredSeawaterGradientDataCollection.ElementAt(0).SeawaterTemperature
					: (sum / lengthSum);
			}
		}

		/// <summary>
		/// For air flowlines, writes at most two points at the model's air temperature, with wind
		/// speed as the velocity. One point sits at the smallest and one at the largest numeric
		/// horizontal distance. One distance gives one point, none deletes them all, and surplus
		/// points are deleted in every case.
		/// </summary>
		private void UpdateGeothermalSurveyToConstant(double[] cumulativeHorizontalDistances = null)
		{
			var domain = this.Network.Model;

			var hTtransaction = Util.WriteAccess(this);
			// Without an array, the deviation survey's distances are used, including GIS points
			// when UseGISData is set.
			List<double> distanceArray = cumulativeHorizontalDistances == null ?
				this.GetDeviationSurvey(false).Select(x => x.HorizontalDistance).Where(x => !DataHelper.IsNaN(x)).OrderBy(x => x).ToList() :
				cumulativeHorizontalDistances.Where(x => !DataHelper.IsNaN(x)).OrderBy(x => x).ToList();
			this.GeothermalSurveyIndex = DistanceType.horizontalDistance;
			this.AmbientAirTemperature = domain.AirTemperature;
			List<FlowlineGeothermalSurvey> newFlowlineGeothermalSurveyPointsCollection = new List<FlowlineGeothermalSurvey>();
			if (distanceArray.Count > 0)
			{
				newFlowlineGeothermalSurveyPointsCollection.Add(
					this.CreateOrUpdateGeothermalSurveyPoint(0, domain.WindSpeed, distanceArray.First(), this.AmbientAirTemperature));
				if (distanceArray.Count > 1)
				{
					newFlowlineGeothermalSurveyPointsCollection.Add(
						this.CreateOrUpdateGeothermalSurveyPoint(1, domain.WindSpeed, distanceArray.Last(), this.AmbientAirTemperature));
				}
			}

			// Delete extra points if more created previously
			List<FlowlineGeothermalSurvey> flowlineGeothermalSurveys =
				this.GetGeoSurveys().Except(newFlowlineGeothermalSurveyPointsCollection).ToList();
			foreach (FlowlineGeothermalSurvey flowlineGeothermalSurvey in flowlineGeothermalSurveys)
			{
				hTtransaction.Lock(flowlineGeothermalSurvey);
				FlowlineGeothermalSurveyAccessor.GetFacadeAccessor(this.FacadeAccessor.Host).Delete(flowlineGeothermalSurvey);
			}
		}


		/// <summary>
		/// Reuses the existing point at this index in Id order and creates one only when there are
		/// fewer points. Reuse keeps object identity, so the callers' Except removes only the
		/// unused points. MeasuredDistance is cleared to NaN, and Flowline is reassigned on every
		/// call.
		/// </summary>
		private FlowlineGeothermalSurvey CreateOrUpdateGeothermalSurveyPoint(int indexPoint, double windSpeed, double distance,
																			double temperature)
		{
			var transaction = Util.WriteAccess(this);
			List<FlowlineGeothermalSurvey> AllflowlineGeoSurveyPoints = GetGeoSurveys(false);
			// Try to use previous points first
			FlowlineGeothermalSurvey flowlineGeoSurveyPoint = AllflowlineGeoSurveyPoints.ElementAtOrDefault(indexPoint) ??
															  FlowlineGeothermalSurveyAccessor.GetFacadeAccessor(this.FacadeAccessor.Host).Create(this.DataSource);

			if (flowlineGeoSurveyPoint != null)
			{
				transaction.Lock(flowlineGeoSurveyPoint);
				flowlineGeoSurveyPoint.Flowline = this;
				flowlineGeoSurveyPoint.CurrentVelocity = windSpeed;
				flowlineGeoSurveyPoint.HorizontalDistance = distance;
				flowlineGeoSurveyPoint.MeasuredDistance = double.NaN; // Making MD value null because it gets recalculated based on HD and undulation rate
				flowlineGeoSurveyPoint.Temperature = temperature;
			}

			return flowlineGeoSurveyPoint;
		}

		private void UpdateAmbientFluidTemperature()
		{
			var transaction = Util.WriteAccess(this);
			transaction.Lock(this);

			var domain = this.Network.Model;
			// Both branches write AmbientAirTemperature: a riser gets the model's seawater surface
			// temperature, any other flowline its air temperature.
			this.AmbientAirTemperature = this.ShowAsRiser ? domain.SeawaterSurfaceTemperature : domain.AirTemperature;
		}

		private void UpdateGroundConductivity()
		{
			var transaction = Util.WriteAccess(this);
			transaction.Lock(this.Section.HeatTransfer);

			var domain = this.Network.Model;
			this.Section.HeatTransfer.GroundConductivity = domain.SoilConductivity;
		}

		private void UpdateSurroundingFluidVelocity()
		{
			var transaction = Util.WriteAccess(this);
			transaction.Lock(this.Section.HeatTransfer);

			var domain = this.Network.Model;
			this.Section.HeatTransfer.SurroundingFluidVelocity = domain.WindSpeed;
		}

		/// <summary>
		/// Converts the lowest and highest valid elevations to depths, or keeps raw elevations for
		/// a riser, and returns them in ascending order; both limits are NaN without valid points.
		/// Depth rises as elevation falls, hence the Min and Max. Example: elevations -10 and -50,
		/// DepthAtStart 100 and reference 0 give limits 110 and 150.
		/// </summary>
		public void GetDeviationSurveysElevationLimits(out double lowerLimit, out double upperLimit)
		{
			List<DeviationSurvey> sortedDeviationSurveys = this.GetSortedDeviationSurvey(true).ToList();
			if (sortedDeviationSurveys.Any())
			{
				double minElevation = sortedDeviationSurveys.Min(x => x.Elevation);
				double maxElevation = sortedDeviationSurveys.Max(x => x.Elevation);
				double lowerDepth = this.ShowAsRiser ? minElevation : this.GetDepth(minElevation);
				double upperDepth = this.ShowAsRiser ? maxElevation : this.GetDepth(maxElevation);
				lowerLimit = Math.Min(lowerDepth, upperDepth);
				upperLimit = Math.Max(lowerDepth, upperDepth);
			}
			else
			{
				lowerLimit = double.NaN;
				upperLimit = double.NaN;
			}
		}

		#endregion Flowline changed event



		#region Simple input

		/// <summary>
		/// Sets simple distances, properties, surveys to Flowline from Distances to Flowline properties
		/// </summary>
		private void UpdateDistanceSimpleInput()
		{
			// Derives the simple inputs from the valid points, first and last by measured
			// distance, when the detailed model is switched off. A riser gets HorizontalDistance
			// and SeabedDepth as absolute spans, ElevationDifference as SeabedDepth plus
			// PlatformHeight, and a straight-line MeasuredDistance. A flowline gets a signed
			// elevation difference and an undulating path length. The last two statements run even
			// when no valid points exist.
			List<DeviationSurvey> filteredDeviationSurvey = this.GetSortedDeviationSurvey(true).ToList();
			if (filteredDeviationSurvey.Count > 0)
			{
				List<FlowlineGeothermalSurvey> flowlineGeothermalSurveyPoint = GetSortedGeoSurveys();
				if (this.ShowAsRiser)
				{
					this.HorizontalDistance = Math.Abs(filteredDeviationSurvey.Last().HorizontalDistance - filteredDeviationSurvey.First().HorizontalDistance);
					this.SeabedDepth = Math.Abs(filteredDeviationSurvey.Last().Elevation - filteredDeviationSurvey.First().Elevation);
					this.ElevationDifference = this.SeabedDepth + this.PlatformHeight;
					this.MeasuredDistance = CalculateMeasuredDistance(this.HorizontalDistance, this.ElevationDifference);

					// Update water temperature based on seabed depth and geothermalsurveypoints
					if (flowlineGeothermalSurveyPoint.Any())
					{
						// Uses the temperature at the larger stored distance, which in the water
						// survey holds the deeper point.
						this.AmbientWaterTemperature = flowlineGeothermalSurveyPoint.Last().HorizontalDistance >
						                               flowlineGeothermalSurveyPoint.First().HorizontalDistance
							? flowlineGeothermalSurveyPoint.Last().Temperature
							: flowlineGeothermalSurveyPoint.First().Temperature;
					}
				}
				else
				{
					// A NaN rate becomes 0, so the profile and path length below use straight
					// segments instead of NaN.
					this.UndulationRate = double.IsNaN(this.UndulationRate) ? 0 : this.UndulationRate;
					this.HorizontalDistance = Math.Abs(filteredDeviationSurvey.Last().HorizontalDistance - filteredDeviationSurvey.First().HorizontalDistance);
					this.ElevationDifference = filteredDeviationSurvey.Last().Elevation - filteredDeviationSurvey.First().Elevation;
					// Rebuilds the points from the values just set; MeasuredDistance is then
					// computed from the same values, so both agree.
					this.GenerateDeviationSurveyForSimpleModel();
					this.MeasuredDistance = CalculateMeasuredDistanceWithUndulation();
					//If UseEnvironmentGISData is checked, it should be unchecked
					if (this.UseGISData)
					{
						this.UseGISData = false;
					}

					this.GeothermalSurveyIndex = DistanceType.horizontalDistance;
					if (flowlineGeothermalSurveyPoint.Any())
					{
						this.AmbientAirTemperature = flowlineGeothermalSurveyPoint.First().Temperature;
						this.AmbientWaterTemperature = flowlineGeothermalSurveyPoint.First().Temperature;
					}
				}
			}

			this.DeviationSurveyCalc = DistanceType.measuredDistance;
			this.GenerateGeothermalSurveyForSimpleModel();
		}

		public FlowCorrelation ActiveCorrelation
		{
			get
			{
				// The override wins when it is active. Without a network model it is also
				// returned, even if it is inactive or null.
				if ((this.OverrideCorrelation != null && this.OverrideCorrelation.IsActive) || this.Network == null || this.Network.Model == null)
				{
					return this.OverrideCorrelation;
				}

				return this.Network.Model.DefaultFlowCorrelation;
			}
		}		

		public HeatTransferOptions ActiveHeatTransferOptions
		{
			get
			{
				if ((this.OverrideTransferOptions != null && this.OverrideTransferOptions.IsActive) || this.Network == null || this.Network.Model == null)
				{
					return this.OverrideTransferOptions;
				}

				return this.Network.Model.DefaultHeatTransferOptions;
			}
		}

		public DeWaardCorrosionModel ActiveDeWaardCorrosionModel
		{
			get
			{
				// && binds before ||, so the override is used when it exists and OverrideCorrosion
				// is set, or when no network model is reachable.
				if (this.OverrideDeWaardCorrosionModel != null && this.OverrideCorrosion || this.Network == null || this.Network.Model == null)
				{
					return this.OverrideDeWaardCorrosionModel;
				}

				return this.DefaultDeWaardCorrosionModel;
			}
		}

		public TpaCorrosionModel ActiveTpaCorrosionModel
		{
			get
			{
				if (this.OverrideTpaCorrosionModel != null && this.OverrideCorrosion || this.Network == null || this.Network.Model == null)
				{
					return this.OverrideTpaCorrosionModel;
				}

				return this.DefaultTpaCorrosionModel;
			}
		}

		public MAOPModel ActiveMAOPModel
		{
			get
			{
				// Same rule as the corrosion models: an existing override with OverrideMAOP set,
				// or no reachable network model.
				if (this.OverrideMAOP && this.OverrideMAOPModel != null || this.Network == null || this.Network.Model == null)
				{
					return this.OverrideMAOPModel;
				}

				return this.DefaultMAOPModel;
			}
		}

		/// <summary>
		/// Gets the default Heat Transfer Options for display, Pressure Loss and loss of Pressure Energy after calculation for plotting
		/// </summary>
		public HeatTransferOptions DefaultHeatTransferOptions
		{
			// Reads Network.Model directly with no null check, unlike the Active* properties
			// above, which test for a missing network first.
			get
			{				
				return this.Network.Model.DefaultHeatTransferOptions;
			}
		}

		/// <summary>
		/// Gets the default Flow Correlation for display after calculation for plotting
		/// </summary>
		public FlowCorrelation DefaultFlowCorrelation
		{
			get
			{				
				return this.Network.Model.DefaultFlowCorrelation;
			}
		}

		public DeWaardCorrosionModel DefaultDeWaardCorrosionModel
		{
			get
			{
				return this.Network.Model.DefaultDeWaardCorrosionModel;
			}
		}

		public TpaCorrosionModel DefaultTpaCorrosionModel
		{
			get
			{
				return this.Network.Model.DefaultTpaCorrosionModel;
			}
		}

		public MAOPModel DefaultMAOPModel
		{
			get
			{
				return this.Network.Model.DefaultMAOPModel;
			}
		}

		/// <summary>
		/// Inverse view of OverrideCorrosion for bindings that show the default as the checked
		/// state.
		/// </summary>
		public bool UseDefaultCorrosionModel
		{
			get
			{
				return !this.OverrideCorrosion;
			}

			set
			{
				this.OverrideCorrosion = !value;
			}
		}

		public bool UseDefaultMAOPModel
		{
			get
			{
				return !this.OverrideMAOP;
			}

			set
			{
				this.OverrideMAOP = !value;
			}
		}

		public bool CanWriteCorrosionKeyword
		{
			get
			{
				// False when there is no parent model.
				return this.ParentModel != null && this.ParentModel.CanWriteCorrosionKeywordForWellsAndFlowlines;
			}
		}

		public bool WriteMAOPKeyword
		{
			get
			{
				// True only when the parent model is not using the global MAOP model and this
				// flowline overrides it.
				return this.ParentModel != null && !this.ParentModel.UseGlobalMAOPModel && this.OverrideMAOP;
			}
		}

		/// <summary>
		/// True unless an override exists and is active. Setting true only deactivates the override
		/// and keeps it for later. Setting false creates the override as a version of the network's
		/// default, named with a new GUID, when none exists, and then activates it.
		/// </summary>
		public bool UseDefaultCorrelation
		{
			get
			{
				return !(this.OverrideCorrelation != null && this.OverrideCorrelation.IsActive);
			}

			set
			{
				if (this.OverrideCorrelation != null)
				{
					var hTtransaction = HostingUtil.WriteAccess(this, true);
					hTtransaction.Lock(this.OverrideCorrelation);
				}

				if (value)
				{
					if (this.OverrideCorrelation != null)
					{
						this.OverrideCorrelation.IsActive = false;
					}
				}
				else
				{
					if (this.OverrideCorrelation == null)
					{
						this.OverrideCorrelation = Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion<FlowCorrelation>(this.Network.Model.DefaultFlowCorrelation, Guid.NewGuid().ToString());
					}
					this.OverrideCorrelation.IsActive = true;
				}
			}
		}

		/// <summary>
		/// A water flowline that is not shown as a riser. For a riser the setter does nothing, so
		/// IsSubseaFlowline stays false.
		/// </summary>
		public bool IsSubseaFlowline
		{
			get
			{				
				return !this.ShowAsRiser && this.AmbientFluidType == AmbientFluidType.Water;
			}

			set
			{				
				if (!this.ShowAsRiser)
				{
					this.AmbientFluidType = value ? AmbientFluidType.Water : AmbientFluidType.Air;
				}
			}
		}

		//If isFrozen, isFrozen will be equal 1. To keep this flag we do not need a boolean value, counting incrementing and decrementing is the way, to keep this flag
		public void Freeze()
		{
			++freezeCount;
		}

		//When we decrement this will be equal 1, on the second part when it is 0 so we have to unFreeze it, to unFreeze it we need a int value if we had used a boolean we could not distinguish
		public void UnFreeze()
		{
			--freezeCount;
			// Clamping at 0 keeps an extra UnFreeze from going negative, which would make the next
			// Freeze fail to freeze.
			freezeCount = Math.Max(freezeCount, 0);
		}

		public bool IsFrozen()
		{
			return freezeCount > 0;
		}

		/// <summary>
		/// Property Flowline.UseDefaultHeatTransfer.
		/// </summary>
		/// <value><c>true</c> if [use default heat transfer]; otherwise, <c>false</c>.</value>
		public bool UseDefaultHeatTransfer
		{
			// Same pattern as UseDefaultCorrelation, applied to OverrideTransferOptions and the
			// network's DefaultHeatTransferOptions.
			get
			{
				return !(this.OverrideTransferOptions != null && this.OverrideTransferOptions.IsActive);
			}

			set
			{
				if (this.OverrideTransferOptions != null)
				{
					var transaction = HostingUtil.WriteAccess(this, true);
					transaction.Lock(this.OverrideTransferOptions);
				}

				if (value)
				{
					if (this.OverrideTransferOptions != null)
					{
						this.OverrideTransferOptions.IsActive = false;
					}
				}
				else
				{
					if (this.OverrideTransferOptions == null)
					{
						this.OverrideTransferOptions = Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion<HeatTransferOptions>(this.Network.Model.DefaultHeatTransferOptions, Guid.NewGuid().ToString());
					}
					this.OverrideTransferOptions.IsActive = true;
				}
			}
		}

		/// <summary>
		/// Gets the name of the start item possibly null
		/// </summary>
		public string StartItemName
		{
			get
			{
				// Normally the start is the start equipment of the first ConnectionsTo entry. When
				// flipped, it is the end equipment of the first ConnectionsFrom entry.
				Connection returnConnection = this.IsFlipped ? this.ConnectionsFrom.FirstOrDefault() : this.ConnectionsTo.FirstOrDefault();
				if (returnConnection == null)
				{
					return null;
				}

				Equipment startEquipment = this.IsFlipped ? returnConnection.EndEquipment : returnConnection.StartEquipment;

				if (!DataHelper.IsNullObject(startEquipment))
				{
					return startEquipment.Name;
				}

				return null;
			}
		}

		/// <summary>
		/// Gets the id of the start node
		/// </summary>
		public int StartItemId
		{
			get
			{
				Connection returnConnection = this.IsFlipped ? this.ConnectionsFrom.FirstOrDefault() : this.ConnectionsTo.FirstOrDefault();
				if (returnConnection == null)
				{
					// int.MaxValue is returned when there is no connection or no equipment.
					return int.MaxValue;
				}

				Equipment startEquipment = this.IsFlipped ? returnConnection.EndEquipment : returnConnection.StartEquipment;

				if (startEquipment != null)
				{
					return startEquipment.Id;
				}

				return int.MaxValue;
			}
		}

		/// <summary>
		/// Gets the id of the end node
		/// </summary>
		public int EndItemId
		{
			get
			{
				// Mirror of StartItemId, with the connection lists and equipment ends swapped.
				Connection returnConnection = this.IsFlipped ? this.ConnectionsTo.FirstOrDefault() : this.ConnectionsFrom.FirstOrDefault();
				if (returnConnection == null)
				{
					return int.MaxValue;
				}

				Equipment startEquipment = this.IsFlipped ? returnConnection.StartEquipment : returnConnection.EndEquipment;

				if (startEquipment != null)
				{
					return startEquipment.Id;
				}

				return int.MaxValue;
			}
		}

		/// <summary>
		/// Ignores IsFlipped and always follows the stored connection direction;
		/// IsProfileReverseRelativeToOriginalConnections compares the path against it.
		/// </summary>
		public NamedItem StartItemForFlowDisplay
		{
			get
			{
				Connection returnConnection = this.ConnectionsTo.FirstOrDefault();
				if (returnConnection == null)
				{
					return null;
				}

				Equipment startEquipment = returnConnection.StartEquipment;

				return DataHelper.IsNullObject(startEquipment) ? null : (NamedItem)startEquipment;
			}
		}

		public NamedItem EndItemForFlowDisplay
		{
			get
			{
				Connection returnConnection = this.ConnectionsFrom.FirstOrDefault();
				if (returnConnection == null)
				{
					return null;
				}

				Equipment startEquipment = returnConnection.EndEquipment;

				return DataHelper.IsNullObject(startEquipment) ? null : (NamedItem)startEquipment;
			}
		}

		/// <summary>
		/// NullObject when neither side has exactly one connection. Otherwise the start is the
		/// single incoming connection's start equipment, or, when flipped, the single outgoing
		/// connection's end equipment. NullObject is returned when the needed side does not have
		/// exactly one connection.
		/// </summary>
		public NamedItem ProfileStartItem
		{
			get
			{
				List<Connection> fromConnections= this.ConnectionsFrom.ToList();
				List<Connection> toConnections = this.ConnectionsTo.ToList();
				if (fromConnections.Count != 1 && toConnections.Count != 1)
				{
					return NullObject;
				}

				return fromConnections.Count != 1 ? 
					(this.IsFlipped ? NullObject : toConnections.Single().StartEquipment):
					(toConnections.Count != 1 ? 
						(this.IsFlipped ? fromConnections.Single().EndEquipment : NullObject):
						(this.IsFlipped ?fromConnections.Single().EndEquipment:  toConnections.Single().StartEquipment));
			}
		}

		/// <summary>
		/// Mirror of ProfileStartItem: the single outgoing end equipment normally, and the single
		/// incoming start equipment when flipped.
		/// </summary>
		public NamedItem ProfileEndItem
		{
			get
			{
				List<Connection> fromConnections = this.ConnectionsFrom.ToList();
				List<Connection> toConnections = this.ConnectionsTo.ToList();
				if (fromConnections.Count != 1 && toConnections.Count != 1)
				{
					return NullObject;
				}

				return fromConnections.Count != 1 ?
					(this.IsFlipped ? toConnections.Single().StartEquipment : NullObject) :
					(toConnections.Count != 1 ?
						(this.IsFlipped ? NullObject : fromConnections.Single().EndEquipment) :
						(this.IsFlipped ? toConnections.Single().StartEquipment : fromConnections.Single().EndEquipment));
			}
		}

		#endregion Distances

		#region Deviation Survey	

		/// <summary>
		/// Measured distance at the node's horizontal distance, taken from the two survey points
		/// that bracket it. The list must be in ascending horizontal distance. A node before the
		/// first point uses the first pair and one past the last uses the last pair. An empty list
		/// returns the node's own distance, and a single point returns its measured distance.
		/// </summary>
		public static double GetInterpolatedGeoSurveyMD(List<DeviationSurvey> sortedSurveys, GeothermalSurvey node)
		{
			if (node == null || double.IsNaN(node.HorizontalDistance))
			{
				return double.NaN;
			}

			if (sortedSurveys.Count == 0)
			{
				return node.HorizontalDistance;
			}

			if (sortedSurveys.Count == 1)
			{
				return sortedSurveys[0].MeasuredDistance;
			}
			
			{
				int index = -1;

				double hzShallow = double.NaN;
				double mdShallow = double.NaN;
				double hzDeep = double.NaN;
				double mdDeep = double.NaN;

				// Index of the first point at or beyond the node, with a 4-decimal tolerance; -1
				// means the node lies past every point. Example: points at 0, 100 and 200 with the
				// node at 150 give index 2, so points 1 and 2 bracket it.
				index = sortedSurveys.FindIndex(item => Math.Round(node.HorizontalDistance - item.HorizontalDistance, 4) <= 0);

				if (index == 0)
				{
					hzShallow = sortedSurveys[0].HorizontalDistance;
					mdShallow = sortedSurveys[0].MeasuredDistance;
					hzDeep = sortedSurveys[1].HorizontalDistance;
					mdDeep = sortedSurveys[1].MeasuredDistance;
				}
				else if (index > 0)
				{
					hzShallow = sortedSurveys[index - 1].HorizontalDistance;
					mdShallow = sortedSurveys[index - 1].MeasuredDistance;
					hzDeep = sortedSurveys[index].HorizontalDistance;
					mdDeep = sortedSurveys[index].MeasuredDistance;
				}
				else
				{
					hzShallow = sortedSurveys[sortedSurveys.Count - 2].HorizontalDistance;
					mdShallow = sortedSurveys[sortedSurveys.Count - 2].MeasuredDistance;
					hzDeep = sortedSurveys[sortedSurveys.Count - 1].HorizontalDistance;
					mdDeep = sortedSurveys[sortedSurveys.Count - 1].MeasuredDistance;
				}

				double newMd = DataHelper.InterpolateBFromA(node.HorizontalDistance, hzShallow, mdShallow, hzDeep, mdDeep);

				return newMd;
			}
		}
		#endregion Deviation survey

		#region Creation Methods
		/// <summary>
		/// Each factory requires write access on the flowline, creates the point in its data source
		/// and attaches it. The values are left for the caller to fill.
		/// </summary>
		public BasicDeviationSurvey CreateDeviationSurveyPoint()
		{
			Util.WriteAccess(this);

			BasicDeviationSurvey deviationSurveyPoint = Infrastructure.Toolkit.Common.FacadeAccessor.Create<BasicDeviationSurvey>(this.DataSource);
			deviationSurveyPoint.Flowline = this;
			return deviationSurveyPoint;
		}

		public FlowlineGeothermalSurvey CreateGeothermalSurveyPoint()
		{
			Util.WriteAccess(this);

			FlowlineGeothermalSurvey geothermalSurveyPoint = Infrastructure.Toolkit.Common.FacadeAccessor.Create<FlowlineGeothermalSurvey>(this.DataSource);
			geothermalSurveyPoint.Flowline = this;
			return geothermalSurveyPoint;
		}

		public SimpleGeographicSurvey CreateSimpleGeographicSurveyPoint()
		{
			Util.WriteAccess(this);
			SimpleGeographicSurvey simpleGeographicSurveyPoint = Infrastructure.Toolkit.Common.FacadeAccessor.Create<SimpleGeographicSurvey>(this.DataSource);
			simpleGeographicSurveyPoint.Flowline = this;
			return simpleGeographicSurveyPoint;
		}

		public DetailedGeographicSurvey CreateDetailedGeographicSurveyPoint()
		{
			Util.WriteAccess(this);
			DetailedGeographicSurvey detailedGeographicSurveyPoint = Infrastructure.Toolkit.Common.FacadeAccessor.Create<DetailedGeographicSurvey>(this.DataSource);
			detailedGeographicSurveyPoint.Flowline = this;
			return detailedGeographicSurveyPoint;
		}
		#endregion
		#region Data methods
		/// <summary>
		/// Unlike ActiveCorrelation, falls back to the current workspace model's default, not the
		/// network's model.
		/// </summary>
		public FlowCorrelation GetActiveCorrelation()
		{
			if (!DataHelper.IsNullObject(this.OverrideCorrelation) && this.OverrideCorrelation.IsActive)
			{
				return this.OverrideCorrelation;
			}

			return DataHelper.GetCurrentWorkspaceModel().DefaultFlowCorrelation;
		}

		/// <summary>
		/// A set GlobalHeatTransferOptions option on the parent model wins. Next comes any
		/// override, whether or not it is active, then the workspace default. ParentModel must be
		/// set.
		/// </summary>
		public HeatTransferOptions GetActiveHeatTransferOptions()
		{
			if (Convert.ToBoolean(this.ParentModel.GetBoolOption("GlobalHeatTransferOptions")))
			{
				return this.ParentModel.DefaultHeatTransferOptions;
			}

			if (!DataHelper.IsNullObject(this.OverrideTransferOptions))
			{
				return this.OverrideTransferOptions;
			}

			return DataHelper.GetCurrentWorkspaceModel().DefaultHeatTransferOptions;
		}		
		#endregion

		/// <summary>
		/// Raises the property change notification and, for the override correlation, the dependent notification.
		/// </summary>
		/// <param name="propertyName">The property name that will change</param>
		protected override void NotifyPropertyChanged(string propertyName)
		{
			base.NotifyPropertyChanged(propertyName);
			if (propertyName.Equals("OverrideCorrelation"))
			{
				// A change of OverrideCorrelation also raises the ActiveHeatTransferOptions
				// notification.
				this.NotifyPropertyChanged("ActiveHeatTransferOptions");
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance has direction data
		/// </summary>
		public override bool HasDirection
		{
			get
			{
				return false;
			}
		}

		public List<DeviationSurvey> GetSortedDeviationSurvey(bool isValidSurveysOnly = false)
		{

			// Both branches sort by measured distance. With isValidSurveysOnly, points with a NaN
			// elevation, horizontal or measured distance are dropped.
			return this.ShowAsRiser ? this.GetSortedDeviationSurveyForRiser(isValidSurveysOnly) : this.GetSortedDeviationSurveyForFlowline(isValidSurveysOnly);

		}

		private List<DeviationSurvey> GetSortedDeviationSurveyForFlowline(bool isValidSurveysOnly)
		{
			List<DeviationSurvey> returnValue = new List<DeviationSurvey>();
			if (!this.ShowAsRiser)
			{
				List<DeviationSurvey> devSurvey = new List<DeviationSurvey>();
				// GIS points replace the deviation points when UseGISData is set. Null and
				// delete-pending points are excluded.
				if (this.UseGISData)
				{
					devSurvey.AddRange(this.SimpleGeographicSurveys.Where(x => x != null && !x.IsDeletePending));
				}
				else
				{
					devSurvey.AddRange(this.DeviationSurveys.Where(x => x != null && !x.IsDeletePending));
				}

				returnValue.AddRange(devSurvey.OrderBy(x => x.MeasuredDistance));
			}

			if (!isValidSurveysOnly)
			{
				return returnValue;
			}

			return returnValue.Where(x => !double.IsNaN(x.Elevation) && !double.IsNaN(x.HorizontalDistance) && !double.IsNaN(x.MeasuredDistance)).ToList();
		}

		private List<DeviationSurvey> GetSortedDeviationSurveyForRiser(bool isValidSurveysOnly)
		{
			List<DeviationSurvey> returnValue = new List<DeviationSurvey>();
			if (this.ShowAsRiser)
			{
				// Risers always use deviation points and skip only delete-pending ones.
				returnValue.AddRange(this.DeviationSurveys.Where(x => !x.IsDeletePending).OrderBy(x => x.MeasuredDistance));
			}

			if (!isValidSurveysOnly)
			{
				return returnValue;
			}

			return returnValue.Where(x => !double.IsNaN(x.Elevation) && !double.IsNaN(x.HorizontalDistance) && !double.IsNaN(x.MeasuredDistance)).ToList();
		}

		/// <summary>
		/// Returns points in Id order, delete-pending ones included. isPlotOnly takes precedence
		/// over isValidOnly and range-checks elevation and horizontal distance through Validate.
		/// </summary>
		public List<DeviationSurvey> GetDeviationSurvey(bool isValidOnly, bool isPlotOnly = false)
		{
			List<DeviationSurvey> returnValue = new List<DeviationSurvey>();

			if (!this.ShowAsRiser && this.UseGISData)
			{
				returnValue.AddRange(this.SimpleGeographicSurveys.Where(x => x != null).OrderBy(x => x.Id));
			}
			else
			{
				returnValue.AddRange(this.DeviationSurveys.Where(x => x != null).OrderBy(x => x.Id));
			}

			if (isPlotOnly)
			{
				return returnValue.Where(IsPlottable).ToList();
			}
			else if (isValidOnly)
			{
				return returnValue.Where(x => !double.IsNaN(x.Elevation) && !double.IsNaN(x.HorizontalDistance) && !double.IsNaN(x.MeasuredDistance)).ToList();
			}

			return returnValue;
		}

		/// <summary>
		/// Returns Node with Temperature list of geo survey sorted on HorizontalDistance
		/// </summary>
		/// <returns>List of FlowlineGeothermalSurvey object</returns>
		public List<FlowlineGeothermalSurvey> GetSortedGeoSurveys()
		{
			List<FlowlineGeothermalSurvey> returnValue = new List<FlowlineGeothermalSurvey>();

			// Sorted by horizontal distance, which for water surveys holds depth; nothing is
			// filtered.
			returnValue.AddRange(this.GeoSurveys.OrderBy(x => x.HorizontalDistance));
			return returnValue;
		}
		
		/// <summary>
		/// Returns Node with Temperature list of geo survey
		/// </summary>
		/// <param name="isPlotOnly">
		/// If <c>true</c> only returns Temperatures whose HorizontalDistance and Temperature values are valid
		/// If false, returns all values sorted according to Id
		/// </param>
		/// <returns>List of FlowlineGeothermalSurvey object</returns>
		public List<FlowlineGeothermalSurvey> GetGeoSurveys(bool isPlotOnly = false)
		{
			List<FlowlineGeothermalSurvey> returnValue = new List<FlowlineGeothermalSurvey>();

			// Id order is the reuse order that CreateOrUpdateGeothermalSurveyPoint and the
			// generators rely on.
			returnValue.AddRange(this.GeoSurveys.OrderBy(x => x.Id));
			if (!isPlotOnly)
			{
				return returnValue;
			}

			return returnValue.Where(p => IsPlottable(p)).ToList();
		}

		/// <summary>
		/// Calls GenerateDeviationSurveyForSimpleModel with hasInjectionWell=false
		/// </summary>
		public void GenerateDeviationSurveyForSimpleModel()
		{
			this.GenerateDeviationSurveyForSimpleModel(false);
		}

		/// <summary>
		/// Sets the profile of this flowline depending on the used Profile Method
		/// </summary>
		/// <param name="hasInjectionWell">TRUE if this flowline has injection wells</param>
		public void GenerateDeviationSurveyForSimpleModel(bool hasInjectionWell)
		{
			// A riser uses SeabedDepth as its vertical extent with no undulation. hasInjectionWell
			// is passed on as the flag that reverses the riser profile.
			if (this.ShowAsRiser)
			{
				this.GenerateDeviationSurvey(this.HorizontalDistance, this.SeabedDepth, 0, hasInjectionWell);
			}
			else
			{
				this.GenerateDeviationSurvey(this.HorizontalDistance, this.ElevationDifference, this.UndulationRate,
												hasInjectionWell);
			}
		}

		public ObservableCollection<SurveyPoint> GetDirectionalProfile()
		{
			List<SurveyPoint> directionalProfile = new List<SurveyPoint>();
			if (!this.ShowAsRiser && this.UseGISData)
			{
				directionalProfile.AddRange(this.SimpleGeographicSurveys.Where(x => x != null).OrderBy(x => x.Id)
					.Select(survey => new SurveyPoint((GeographicSurvey)survey)));
			}
			else
			{
				directionalProfile.AddRange(this.DeviationSurveys.Where(x => x != null).OrderBy(x => x.Id)
					.Select(survey => new SurveyPoint((DeviationSurvey)survey)));
			}
			// For a flipped GIS profile, distances are measured back from the last point and the
			// order is reversed. Example: distances 0, 40 and 100 become 100, 60 and 0, then 0, 60
			// and 100 after reversing.
			if (directionalProfile.Any() && this.IsFlipped && this.UseGISData)
			{
				double lastHorizontalDistance = directionalProfile.Last().HorizontalDistance;
				double lastMeasuredDistance = directionalProfile.Last().MeasuredDistance;
				foreach (var point in directionalProfile)
				{
					point.HorizontalDistance = lastHorizontalDistance - point.HorizontalDistance;
					point.MeasuredDistance = lastMeasuredDistance - point.MeasuredDistance;
				}

				directionalProfile.Reverse();
			}

			return new ObservableCollection<SurveyPoint>(directionalProfile);
		}

		/// <summary>
		/// Existing points are queued and locked in Id order and reused one per generated point;
		/// extra points are created. Measured distance accumulates from the origin and is shifted
		/// so the smallest becomes 0, and the total is written to Section.Length. Leftover points
		/// are deleted, and so is every point when generation fails or yields one point.
		/// </summary>
		private void GenerateDeviationSurvey(double hz, double vert, double undulate, bool isPlatform)
		{
			var transaction = HostingUtil.WriteAccess(this, false);
			var deviationSurveyAccessor = BasicDeviationSurveyAccessor.GetFacadeAccessor(this.FacadeAccessor.Host);

			Queue<BasicDeviationSurvey> deviationSurveyPoints = new Queue<BasicDeviationSurvey>(this.DeviationSurveys.OrderBy(e => e.Id));

			transaction.LockCollection(deviationSurveyPoints);
			bool isProfileGenerated;
			double[,] surveyPoints;
			if (this.ShowAsRiser)
			{
				isProfileGenerated = GenerateDetailedFlowlineProfileForShowAsRiser(hz, vert, undulate, isPlatform, out surveyPoints);
			}
			else
			{
				isProfileGenerated = GenerateDetailedFlowlineProfile(hz, vert, undulate, out surveyPoints);
			}

			// GetUpperBound(0) > 0 requires at least two points, so a failed or single-point
			// profile only deletes the old points.
			if (isProfileGenerated && surveyPoints.GetUpperBound(0) > 0)
			{
				List<BasicDeviationSurvey> newDeviationSurveyCollection = new List<BasicDeviationSurvey>();
				double totalLength = 0;
				double prev_y = 0;
				double prev_x = 0;
				for (int i = 0; i <= surveyPoints.GetUpperBound(0); i++)
				{
					PlanePoint point = new PlanePoint(surveyPoints[i, 0], surveyPoints[i, 1]);
					BasicDeviationSurvey deviationSurveyPoint;
					if (deviationSurveyPoints.Count > 0)
					{
						deviationSurveyPoint = deviationSurveyPoints.Dequeue();
					}
					else
					{
						deviationSurveyPoint = deviationSurveyAccessor.Create(this.DataSource);
					}

					deviationSurveyPoint.HorizontalDistance = Math.Round(point.One, 5);
					deviationSurveyPoint.Elevation = Math.Round(point.Two, 5);

					// The first point is measured from the origin. Rounded coordinates are used,
					// so the sums match the stored values.
					double length = CalculateMeasuredDistance(deviationSurveyPoint.HorizontalDistance, deviationSurveyPoint.Elevation, prev_x, prev_y);

					totalLength = totalLength + length;
					deviationSurveyPoint.MeasuredDistance = Math.Round(totalLength, 5);
					deviationSurveyPoint.Flowline = this;
					prev_y = deviationSurveyPoint.Elevation;
					prev_x = deviationSurveyPoint.HorizontalDistance;
					newDeviationSurveyCollection.Add(deviationSurveyPoint);
				}
				// Needed when the profile does not start at the origin. Example: a vertical riser
				// with depth 100 gives (0,100), (0,50), (0,0). The sums are 100, 150 and 200,
				// which shift to 0, 50 and 100 with a length of 100.
				double deviationSurveyMinMeasuredDistance = GetDeviationSurveyMinMeasuredDistance(newDeviationSurveyCollection);
				if (deviationSurveyMinMeasuredDistance != 0)
				{
					foreach (var deviationSurveyPoint in newDeviationSurveyCollection)
					{
						deviationSurveyPoint.MeasuredDistance = deviationSurveyPoint.MeasuredDistance - deviationSurveyMinMeasuredDistance;
					}
					totalLength -= deviationSurveyMinMeasuredDistance;
				}

				if (this.Section.Length != totalLength)
				{
					transaction.Lock(this.Section);
					this.Section.Length = totalLength;
				}

				if (this.ShowAsRiser && isPlatform)
				{
					// Reverses measured distance for a platform riser. Example: with length 120, 0
					// becomes 120 and 120 becomes 0.
					newDeviationSurveyCollection.ForEach(x => x.MeasuredDistance = totalLength - x.MeasuredDistance);
				}
			}

			while (deviationSurveyPoints.Count > 0)
			{
				deviationSurveyAccessor.Delete(deviationSurveyPoints.Dequeue());
			}
		}

		private static double GetDeviationSurveyMinMeasuredDistance(List<BasicDeviationSurvey> newDeviationSurveyCollection)
		{
			return newDeviationSurveyCollection.Min(x => x.MeasuredDistance);
		}

		/// <summary>
		/// Wrapper for the InternalGenerateGeothermalSurveyForFlowline
		/// </summary>
		public void GenerateGeothermalSurveyForSimpleModel()
		{
			this.GenerateGeothermalSurveyForSimpleModel(false);
		}

		/// <summary>
		/// A riser gets water and air temperatures at its two ends. Any other flowline gets one
		/// temperature: water when subsea, air otherwise.
		/// </summary>
		public void GenerateGeothermalSurveyForSimpleModel(bool hasInjectionWell)
		{
			if (this.ShowAsRiser)
			{
				this.GenerateGeothermalSurvey(this.AmbientWaterTemperature, this.AmbientAirTemperature, hasInjectionWell);
			}
			else
			{
				double ambTemp = this.IsSubseaFlowline ? this.AmbientWaterTemperature : this.AmbientAirTemperature;
				this.InternalGenerateGeothermalSurveyForFlowline(ambTemp);
			}
		}

		/// <summary>
		/// Generates the geothermal-survey on the flowline using min max method
		/// </summary>
		/// <param name="waterTemp">ambient water temperature.</param>
		/// <param name="airTemp">ambient air temperature.</param>
		/// <param name="hasInjectionWell">if set to <c>true</c> [has injection well].</param>
		private void GenerateGeothermalSurvey(double waterTemp, double airTemp, bool hasInjectionWell)
		{
			// Writes two points whose HorizontalDistance holds the elevations of the first and
			// last deviation points by measured distance. Without an injection well the first
			// point gets the water temperature and the last the air temperature; with one they
			// swap. Surplus points are deleted, and so is every point when there is no deviation
			// point.
			var transaction = HostingUtil.WriteAccess(this, false);
			var geothermalSurveyAccessor = FlowlineGeothermalSurveyAccessor.GetFacadeAccessor(this.FacadeAccessor.Host);

			Queue<FlowlineGeothermalSurvey> geothermalSurveyPoints = new Queue<FlowlineGeothermalSurvey>(this.GetGeoSurveys());
			transaction.LockCollection(geothermalSurveyPoints);

			List<DeviationSurvey> sortedDeviationSurveys = this.GetSortedDeviationSurvey(false);
			if (sortedDeviationSurveys.Count > 0)
			{
				double topAmbientTemp, bottomAmbientTemp;
				if (hasInjectionWell)
				{
					topAmbientTemp = airTemp;
					bottomAmbientTemp = waterTemp;
				}
				else
				{
					topAmbientTemp = waterTemp;
					bottomAmbientTemp = airTemp;
				}

				FlowlineGeothermalSurvey deepGeoSurvey = geothermalSurveyPoints.Count > 0
															 ? geothermalSurveyPoints.Dequeue()
															 : geothermalSurveyAccessor.Create(this.DataSource);

				deepGeoSurvey.HorizontalDistance = sortedDeviationSurveys[0].Elevation;
				deepGeoSurvey.Temperature = topAmbientTemp;
				deepGeoSurvey.Flowline = this;

				FlowlineGeothermalSurvey shallowGeoSurvey = geothermalSurveyPoints.Count > 0
																? geothermalSurveyPoints.Dequeue()
																: geothermalSurveyAccessor.Create(this.DataSource);

				shallowGeoSurvey.HorizontalDistance = sortedDeviationSurveys.Last().Elevation;
				shallowGeoSurvey.Temperature = bottomAmbientTemp;
				shallowGeoSurvey.Flowline = this;
			}

			while (geothermalSurveyPoints.Count > 0)
			{
				geothermalSurveyAccessor.Delete(geothermalSurveyPoints.Dequeue());
			}
		}

		/// <summary>
		/// Generates the geothermal-survey on the flowline using min max method if geo surveys are available
		/// </summary>
		/// <param name="ambtemp">ambient temperature.</param>
		public void InternalGenerateGeothermalSurveyForFlowline(double ambtemp)
		{
			// Writes two points at one temperature. An air flowline uses the horizontal distances
			// of the first and last valid points. A water flowline uses their negated elevations
			// plus a numeric DepthAtStart. Example: elevations -20 and -5 with DepthAtStart 100
			// give 120 and 105. Surplus points are deleted, and so is every point when no valid
			// point exists.
			var transaction = HostingUtil.WriteAccess(this, false);
			var geothermalSurveyAccessor = FlowlineGeothermalSurveyAccessor.GetFacadeAccessor(this.FacadeAccessor.Host);

			Queue<FlowlineGeothermalSurvey> geothermalSurveyPoints = new Queue<FlowlineGeothermalSurvey>(this.GetGeoSurveys());
			transaction.LockCollection(geothermalSurveyPoints);

			IEnumerable<DeviationSurvey> sortedDeviationSurveys = this.GetSortedDeviationSurvey(true);

			if (sortedDeviationSurveys.Any())
			{
				double minHorizontalDistance, maxHorizontalDistance;

				if (this.AmbientFluidType == AmbientFluidType.Air)
				{
					minHorizontalDistance = sortedDeviationSurveys.First().HorizontalDistance;
					maxHorizontalDistance = sortedDeviationSurveys.Last().HorizontalDistance;
				}
				else
				{
					// Reordered by elevation, so the measured distances below come from the lowest
					// and highest points, not the first and last along the path.
					sortedDeviationSurveys = sortedDeviationSurveys.OrderBy(x => x.Elevation);
					minHorizontalDistance = -sortedDeviationSurveys.First().Elevation;
					maxHorizontalDistance = -sortedDeviationSurveys.Last().Elevation;
					if (!double.IsNaN(this.DepthAtStart))
					{
						minHorizontalDistance += this.DepthAtStart;
						maxHorizontalDistance += this.DepthAtStart;
					}
				}

				FlowlineGeothermalSurvey geoSurvey1 = geothermalSurveyPoints.Count > 0
														  ? geothermalSurveyPoints.Dequeue()
														  : geothermalSurveyAccessor.Create(this.DataSource);

				DataHelper.LockForWrite(geoSurvey1);
				geoSurvey1.HorizontalDistance = minHorizontalDistance;
				geoSurvey1.MeasuredDistance = sortedDeviationSurveys.First().MeasuredDistance;
				geoSurvey1.Temperature = ambtemp;
				geoSurvey1.Flowline = this;

				FlowlineGeothermalSurvey geoSurvey2 = geothermalSurveyPoints.Count > 0
														  ? geothermalSurveyPoints.Dequeue()
														  : geothermalSurveyAccessor.Create(this.DataSource);

				DataHelper.LockForWrite(geoSurvey2);
				geoSurvey2.HorizontalDistance = maxHorizontalDistance;
				geoSurvey2.MeasuredDistance = sortedDeviationSurveys.Last().MeasuredDistance;
				geoSurvey2.Temperature = ambtemp;
				geoSurvey2.Flowline = this;
			}

			while (geothermalSurveyPoints.Count > 0)
			{
				geothermalSurveyAccessor.Delete(geothermalSurveyPoints.Dequeue());
			}
		}

		/// <summary>
		/// Needs at least two IsGood points, and also at least two points with numeric measured
		/// distance and temperature. Failing that second test, two points with numeric temperature
		/// and horizontal distance also suffice.
		/// </summary>
		public bool IsValid(IEnumerable<GeothermalSurvey> devSurveys)
		{
			List<GeothermalSurvey> localDevSurveys = devSurveys as List<GeothermalSurvey> ?? devSurveys.ToList();
			if (localDevSurveys.Count(x => x.IsGood) >= 2)
			{
				if (localDevSurveys.Count(x => !double.IsNaN(x.MeasuredDistance) && !double.IsNaN(x.Temperature)) < 2)
				{
					return localDevSurveys.Count(x => !double.IsNaN(x.Temperature) && !double.IsNaN(x.HorizontalDistance)) >= 2;
				}

				return true;
			}
			else
			{
				return false;
			}
		}

		private bool IsPlottable(DeviationSurvey dc)
		{
			// Both values must pass Validate, which requires a value within plus or minus 1e14.
			return Validate(dc.Elevation) &&
				   Validate(dc.HorizontalDistance);
		}

		/// <summary>
		/// IsPlottable method
		/// </summary>
		/// <param name="p">A parameter p of the type FlowlineGeothermalSurvey</param>
		/// <returns>returns IsPlottable result</returns>
		private bool IsPlottable(FlowlineGeothermalSurvey p)
		{
			return Validate(p.HorizontalDistance) && DataHelper.IsNotNaN(p.Temperature);
		}

		/// <summary>
		/// Builds the simple flowline profile: (0,0), points along the straight line to (hz, vert),
		/// and the end point. The segment count is 2, hz/304.8 truncated, 20 or 100, by hz band,
		/// giving one fewer intermediate point. A NaN rate, a zero or negative hz gives only the
		/// two end points; a NaN distance returns false and an empty array.
		/// </summary>
		public static bool GenerateDetailedFlowlineProfile(double horzDistance, double vertDistance, double undulationRate, out double[,] surveyPoints)
		{
			List<PlanePoint> pointsList = new List<PlanePoint>();

			if (double.IsNaN(horzDistance) || double.IsNaN(vertDistance))
			{
				surveyPoints = new double[0, 2];
				return false;
			}

			// Starting point...
			pointsList.Add(new PlanePoint(0, 0));

			// Undulations...
			if (!double.IsNaN(undulationRate))
			{
				// Get the number of intermediate points required....
				int numPoints = 0;
				if (horzDistance < 609.6)
				{
					numPoints = 2;
				}
				else if (horzDistance < 3048)
				{
					// Example: hz 1000 gives 3 segments of about 333.3 m and intermediate points
					// at about 333.3 and 666.7.
					numPoints = (int)(horzDistance / 304.8);
				}
				else if (horzDistance < 30480)
				{
					numPoints = 20;
				}
				else
				{
					numPoints = 100;
				}

				var horzSegment = horzDistance / numPoints;

				if (horzSegment > 0)
				{
					var ang = Math.Atan(vertDistance / horzDistance);
					double newDistAlongFlow = horzSegment;

					for (int i = 1; i < numPoints; i++)
					{
						double depth = newDistAlongFlow * Math.Tan(ang);

						// Add undulations...
						if (i % 2 != 0)
						{
							// Every odd point is raised by the rate per 1000 of segment length.
							// Example: rate 10 and a segment of 250 raise the point by 2.5.
							depth = depth + undulationRate * horzSegment / 1000.0;
						}

						pointsList.Add(new PlanePoint(newDistAlongFlow, depth));
						newDistAlongFlow = newDistAlongFlow + horzSegment;
					}
				}
			}

			// End point...
			pointsList.Add(new PlanePoint(horzDistance, vertDistance));

			surveyPoints = new double[pointsList.Count, 2];
			for (int i = 0; i < pointsList.Count; i++)
			{
				surveyPoints[i, 0] = pointsList[i].One;
				surveyPoints[i, 1] = pointsList[i].Two;
			}

			return true;
		}

		/// <summary>
		/// Builds a riser profile that steps from the starting vertical value in numPoints equal
		/// steps. Each x comes from the line's angle, and the last point sits at horzDistance. A
		/// NaN input or zero vertical extent returns false with an empty array. Example: hz 0,
		/// depth 100 and rate 0 give (0,100), (0,50), (0,0).
		/// </summary>
		private static bool GenerateDetailedFlowlineProfileForShowAsRiser(double horzDistance, double vertDistance, double undulationRate, bool isProfileReversed, out double[,] surveyPoints)
		{
			List<PlanePoint> pointsList = new List<PlanePoint>();

			const double PRECISION = 1E-6;

			if (double.IsNaN(horzDistance) || double.IsNaN(vertDistance) || double.IsNaN(undulationRate))
			{
				surveyPoints = new double[0, 2];
				return false;
			}

			// The vertical extent includes the rate and is negated for a reversed profile; the
			// step count uses its absolute value in the same bands as the flowline profile.
			var vertDistanceWithUndulation = vertDistance + undulationRate;
			vertDistanceWithUndulation = vertDistanceWithUndulation * (isProfileReversed ? -1 : 1);

			// Get the number of intermediate points required....
			int numPoints = 0;
			if (Math.Abs(vertDistanceWithUndulation) < 609.6)
			{
				numPoints = 2;
			}
			else if (Math.Abs(vertDistanceWithUndulation) < 3048)
			{
				numPoints = (int)(Math.Abs(vertDistanceWithUndulation) / 304.8);
			}
			else if (Math.Abs(vertDistanceWithUndulation) < 30480)
			{
				numPoints = 20;
			}
			else
			{
				numPoints = 100;
			}

			var elevationSegment = vertDistanceWithUndulation / numPoints;
			if (Math.Abs(elevationSegment) == 0)
			{
				surveyPoints = new double[0, 2];
				return false;
			}

			var angle = Math.Atan(vertDistanceWithUndulation / horzDistance);
			// Horizontal offset where the line reaches vertDistance; 0 when the angle is vertical,
			// as when hz is 0, since atan of an infinite ratio is π/2.
			double oldDeltaXValue = Math.Abs(Math.Abs(angle) - (Math.PI / 2)) <= PRECISION
									   ? 0
									   : Math.Abs(vertDistance / Math.Tan(angle));

			double lastButOnePointDeltaX = Math.Abs(Math.Abs(angle) - (Math.PI / 2)) <= PRECISION
											  ? 0
											  : horzDistance - oldDeltaXValue;

			// A normal profile starts at vertDistance. A reversed one starts at minus a positive
			// rate, or at 0.
			double newDeltaX = isProfileReversed
								  ? (!double.IsNaN(undulationRate) && undulationRate > 0)
										? -undulationRate
										: 0
								  : (vertDistance);

			for (int i = 0; i < numPoints; i++)
			{
				var deltaX = Math.Abs(Math.Abs(angle) - (Math.PI / 2)) > PRECISION ? (oldDeltaXValue - Math.Abs(newDeltaX / Math.Tan(angle))) : 0;
				pointsList.Add(new PlanePoint(deltaX, newDeltaX));
				newDeltaX -= elevationSegment;
			}

			pointsList.Add(new PlanePoint(horzDistance, newDeltaX));

			// With positive rate and depth, a point at vertical 0 is added, and all points are
			// sorted by vertical then horizontal value. A reversed profile with positive hz is
			// then reversed.
			if (undulationRate > 0 && vertDistance > 0)
			{
				if (isProfileReversed)
				{
					pointsList.Add(new PlanePoint(lastButOnePointDeltaX, 0));
				}
				else
				{
					pointsList.Add(new PlanePoint(oldDeltaXValue, 0));
				}

				pointsList.Sort((one, two) =>
				{
					int value = 0;
					value = one.Two.CompareTo(two.Two);
					if (value == 0)
					{
						return one.One.CompareTo(two.One);
					}

					return value;
				});
				if (isProfileReversed && horzDistance > 0)
				{
					pointsList.Reverse();
				}
			}

			surveyPoints = new double[pointsList.Count, 2];
			for (int i = 0; i < pointsList.Count; i++)
			{
				surveyPoints[i, 0] = pointsList[i].One;
				surveyPoints[i, 1] = pointsList[i].Two;
			}

			return true;
		}

		public bool CanFlipGeometry()
		{
			return this.DataSource != null;
		}

		/// <summary>
		/// Toggles IsFlipped in its own transaction. Survey points are not changed;
		/// GetDirectionalProfile, the Profile items and the reverse checks read the flag.
		/// </summary>
		public void FlipGeometry()
		{
			using (var transaction = NuDataManager.NewTransaction())
			{
				transaction.Lock(this);
				IsFlipped = !IsFlipped;
				transaction.Commit();
			}
		}


		public bool IsProfileReverseInThisPathAndRelativelyToTheWriter(int pathSize, NamedItem previousItem, NamedItem nextItem)
		{
			// First guess: the path has at least two items, and either this flowline's profile end
			// is the previous item or its start is the next one.
			var isReverse = pathSize >= 2 && ((!DataHelper.IsNullObject(this.ProfileEndItem) && this.ProfileEndItem == previousItem) || (!DataHelper.IsNullObject(this.ProfileStartItem) && this.ProfileStartItem == nextItem));
			List<DeviationSurvey> sortedDevSurvey = this.GetSortedDeviationSurvey(true).ToList();
			List<DeviationSurvey> filteredDevSurvey = this.GetDeviationSurvey(true).ToList();
			// Non-riser with at least two valid points: the guess holds when the first point by Id
			// equals the first by measured distance, and otherwise flips. A flipped GIS flowline
			// gives the opposite result.
			if (!ShowAsRiser)
			{
				if (sortedDevSurvey.Count >= 2)
				{
					if (isReverse)
					{
						if (this.IsFlipped && UseGISData)
						{
							isReverse = filteredDevSurvey.First() != sortedDevSurvey.First();
						}
						else
						{
							isReverse = filteredDevSurvey.First() == sortedDevSurvey.First();
						}
					}
					else if (this.IsFlipped && UseGISData)
					{
						isReverse = filteredDevSurvey.First() == sortedDevSurvey.First();
					}
					else
					{
						isReverse = filteredDevSurvey.First() != sortedDevSurvey.First();
					}
				}
				else
				{
					isReverse = false;
				}
			}
			else if (sortedDevSurvey.Count >= 2)
			{
				// Riser with points: a downcomer counts as reversed against the guess when its
				// elevation rises from first to last point, and any other riser when it falls.
				if (isReverse)
				{
					isReverse = (this.IsDowncomer && sortedDevSurvey.Last().Elevation > sortedDevSurvey.First().Elevation) ||
					            ((!this.IsDowncomer) && sortedDevSurvey.Last().Elevation < sortedDevSurvey.First().Elevation);
				}
				else
				{
					isReverse = (this.IsDowncomer && sortedDevSurvey.Last().Elevation < sortedDevSurvey.First().Elevation) ||
					            ((!this.IsDowncomer) && sortedDevSurvey.Last().Elevation > sortedDevSurvey.First().Elevation);
				}
			}
			else if (this.PlatformHeight > 0)
			{
				// A riser without points but with a platform height decides from IsDowncomer
				// alone.
				if (isReverse)
				{
					isReverse = !this.IsDowncomer;
				}
				else
				{
					isReverse = this.IsDowncomer;
				}
			}
			else
			{
				isReverse = false;
			}
			return isReverse;
		}

		/// <summary>
		/// Returns if this flowline creates a route against the original connection directions for the input/output pasted path
		/// </summary>
		/// <param name="pathStart">node</param>
		/// <param name="pathEnd">node</param>
		/// <returns><c>true</c> if the flowline is reversed along the path; otherwise, <c>false</c>.</returns>
		public bool IsProfileReverseRelativeToOriginalConnections(Equipment pathStart, Equipment pathEnd)
		{
			bool isReverse = false;
			if (!DataHelper.IsNullObject(this.Network))
			{
				// Takes the first path between the two ends that contains this flowline; without a
				// network the result is false.
				Branch flowlineBranch = (this.Network.FindAllPathsConnectingNodes(pathStart, pathEnd)).Where(x => x.Nodes.Contains(this)).FirstOrDefault();

				List<NamedItem> items = new List<NamedItem>();
				if (flowlineBranch != null)
				{
					// Orients the nodes from pathStart and cuts them at pathEnd, which TakeWhile
					// drops and Concat appends once.
					items = (flowlineBranch.FirstNode == pathStart ? flowlineBranch.Nodes : flowlineBranch.Nodes.AsEnumerable().Reverse()).TakeWhile(x => x != pathEnd).Concat(new NamedItem[] { pathEnd }).ToList();
				}

				var itemsExcludingSingleHighGroup = items.ToList();
				int itemCount = itemsExcludingSingleHighGroup.Count;
				int index = itemsExcludingSingleHighGroup.IndexOf(this);

				NamedItem toNode = index <= 0 ? null : itemsExcludingSingleHighGroup[index - 1];
				NamedItem fromNode = index >= itemCount - 1 || index < 0 ? null : itemsExcludingSingleHighGroup[index + 1];

				// Reversed when the flowline's original end is the item before it on the path, or
				// its original start the item after it.
				isReverse = itemCount >= 2 && ((!DataHelper.IsNullObject(this.EndItemForFlowDisplay) && this.EndItemForFlowDisplay == toNode) || (!DataHelper.IsNullObject(this.StartItemForFlowDisplay) && this.StartItemForFlowDisplay == fromNode));
			}
			return isReverse;
		}
	}
}
