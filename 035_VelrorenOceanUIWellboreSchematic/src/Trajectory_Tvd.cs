using System;
using System.Windows.Media.Media3D;

namespace Velroren.Ocean.UI.WellboreSchematic
{
	public partial class Trajectory
	{
		/// <summary>
		/// Method to get the T.V.D from the M.D.
		/// </summary>
		/// <param name="md">The M.D.</param>
		/// <returns>The T.V.D.</returns>
		public double GetTvdFromMD( double md )
		{
			return GetStationFromMD( md ).TVD;
		}
		/// <summary>
		/// Method to get the inclination from the M.D.
		/// </summary>
		/// <param name="md">The M.D.</param>
		/// <returns>The inclination,</returns>
		public double GetInclinationFromMD( double md )
		{
			return GetStationFromMD( md ).Inclination;
		}
		/// <summary>
		/// Method to get a trajectory station from the M.D.
		/// </summary>
		/// <param name="md">The M.D.</param>
		/// <returns>The station.</returns>
		public TrajectoryStation GetStationFromMD( double md )
		{
			// Brings TVD or inclination up to date before any station is read.
			Update();
			TrajectoryStation item = new TrajectoryStation { MD = md };
			// A NaN depth returns a station with only MD set, leaving TVD and the angles at zero.
			if( double.IsNaN( md ) )
				return item;
			// With no stations the well is treated as vertical, so TVD equals MD.
			if( Stations.Count == 0 )
			{
				item.TVD = md;
				return item;
			}
			// Above the first station or below the last one, TVD is simply MD and the nearest
			// station's angles are reused. With a last station at 2500, an md of 3000 gives TVD
			// 3000.
			if( md < Stations[ 0 ].MD )
			{
				item.TVD = md;
				item.Inclination = Stations[ 0 ].Inclination;
				item.Azimuth = Stations[ 0 ].Azimuth;
				return item;
			}
			if( md > Stations[ Stations.Count - 1 ].MD )
			{
				item.TVD = md;
				item.Inclination = Stations[ Stations.Count - 1 ].Inclination;
				item.Azimuth = Stations[ Stations.Count - 1 ].Azimuth;
				return item;
			}
			// The binary search needs the stations sorted by MD. A negative result is complemented
			// to give the first station deeper than md. With duplicate MDs, any one of them may be
			// found.
			int index = Stations.BinarySearch( item );
			if( index < 0 )
			{
				index = ~index;
			}
			if( index == Stations.Count )
			{
				index -= 1;
			}
			// MDs equal to two decimals count as a hit and copy that station's values, so 1000.004
			// matches 1000.00.
			if( Math.Round( Stations[ index ].MD, 2 ) == Math.Round( md, 2 ) )
			{
				item.TVD = Stations[ index ].TVD;
				item.Inclination = Stations[ index ].Inclination;
				item.Azimuth = Stations[ index ].Azimuth;
			}
			else
			{
				// Past the range checks and the rounding match, index is at least 1 for sorted
				// stations.
				if( Is2DSurvey )
				{
					// In a 2D survey, values are linear in MD. Between MD 1000 (TVD 1000) and MD
					// 1100 (TVD 1080), an md of 1050 gives TVD 1040.
					item.TVD = Stations[ index - 1 ].TVD + ( Stations[ index ].TVD - Stations[ index - 1 ].TVD ) * ( md - Stations[ index - 1 ].MD ) / ( Stations[ index ].MD - Stations[ index - 1 ].MD );
					item.Inclination = Stations[ index - 1 ].Inclination + ( Stations[ index ].Inclination - Stations[ index - 1 ].Inclination ) * ( md - Stations[ index - 1 ].MD ) / ( Stations[ index ].MD - Stations[ index - 1 ].MD );
					item.Azimuth = Stations[ index - 1 ].Azimuth + ( Stations[ index ].Azimuth - Stations[ index - 1 ].Azimuth ) * ( md - Stations[ index - 1 ].MD ) / ( Stations[ index ].MD - Stations[ index - 1 ].MD );
				}
				else
				{
					double incl;
					double azim;
					double deltaTVD;
					double deltaNS;
					double deltaEW;
					// Angles go in as radians and come back converted to degrees.
					this.InterpolateDeltaTVDAtMD(
						Stations[ index < 1 ? 0 : index - 1 ].MD,
						Stations[ index < 1 ? 0 : index - 1 ].Inclination * Math.PI / 180,
						Stations[ index < 1 ? 0 : index - 1 ].Azimuth * Math.PI / 180,
						Stations[ index ].MD,
						Stations[ index ].Inclination * Math.PI / 180,
						Stations[ index ].Azimuth * Math.PI / 180,
						md,
						out incl,
						out azim,
						out deltaTVD,
						out deltaNS,
						out deltaEW );
					// The interpolated delta is added to the shallower station's TVD.
					item.TVD = Stations[ index - 1 ].TVD + deltaTVD;
					item.Inclination = incl * 180 / Math.PI;
					item.Azimuth = azim * 180 / Math.PI;
				}
			}
			return item;
		}
		/// <summary>
		/// Method to calculate the true vertical depths of the trajectory.
		/// </summary>
		public void CalculateTvd()
		{
			// Setting the flag here also clears the cache, which the last line sets again.
			Is2DSurvey = false;
			if( Stations.Count > 0 )
				Stations[ 0 ].TVD = 0;
			for( int ii = 1; ii < Stations.Count; ii++ )
			{
				Stations[ ii ].TVD = this.CalcTVD(
					Stations[ ii - 1 ].TVD,
					Stations[ ii - 1 ].MD,
					Stations[ ii ].MD,
					Stations[ ii - 1 ].Inclination * Math.PI / 180,
					Stations[ ii - 1 ].Azimuth * Math.PI / 180,
					Stations[ ii ].Inclination * Math.PI / 180,
					Stations[ ii ].Azimuth * Math.PI / 180 );
			}
			isInitialized = true;
		}
		/// <summary>
		/// Method to calculate the inclination from the MD and TVD.
		/// </summary>
		public void CalcInclination()
		{
			Is2DSurvey = true;
			if( Stations.Count > 0 )
			{
				// The first station is taken as vertical, and in a 2D survey azimuth always stays
				// 0.
				Stations[ 0 ].Inclination = 0;
				Stations[ 0 ].Azimuth = 0;
				for( int ii = 1; ii < Stations.Count; ii++ )
				{
					double md = Stations[ ii ].MD - Stations[ ii - 1 ].MD;
					double tvd = Stations[ ii ].TVD - Stations[ ii - 1 ].TVD;
					Stations[ ii ].Inclination = 0;
					Stations[ ii ].Azimuth = 0;
					// Inclination is acos(ΔTVD/ΔMD), so a ΔMD of 100 with a ΔTVD of 50 gives 60
					// degrees. Equal MDs, or a TVD step larger than the MD step, leave 0 degrees.
					// The clamp only matters for negative MD steps.
					if( md != 0 && md >= tvd )
					{
						double i = tvd / md;
						Stations[ ii ].Inclination = Math.Acos( ( i > 1 ) ? 1 : i ) * 180 / Math.PI;
					}
				}
			}
			isInitialized = true;
		}

		/// <summary>
		/// Calculate N/S, E/W and TVD values. The Trajectory must contain inclination and azimuth values.
		/// </summary>
		/// <param name="md">Will receive the md values for the calculated points.</param>
		/// <returns>The 3D trajectory points.</returns>
		public virtual Point3D[] Calc3DTrajectory( out double[] md )
		{
			Update();
			double[] mdVals = new double[ Stations.Count ];
			double[] inclVals = new double[ Stations.Count ];
			double[] azimVals = new double[ Stations.Count ];
			// count is reused to receive the number of points the interpolator returns. That
			// number, and the returned md values, can differ from Stations.
			int count = 0;
			foreach( TrajectoryStation st in Stations )
			{
				mdVals[ count ] = st.MD;
				inclVals[ count ] = st.Inclination / 180 * Math.PI;
				azimVals[ count ] = st.Azimuth / 180 * Math.PI;
				count++;
			}
			// calculate 3D trajectory
			double[] tvdVals;
			double[] nsVals;
			double[] ewVals;
			SurveyCompLib.Sbl_InterpolateSurvey( SurveyCompLib.InterpolateMethod.MinimumCurvature, 1, 0, false, mdVals.Length, mdVals, inclVals, azimVals, 0, 0, 0, out count, out md, out inclVals, out azimVals, out tvdVals, out nsVals, out ewVals );
			Point3D[] coords = new Point3D[ count ];
			for( int ii = 0; ii < coords.Length; ii++ )
			{
				// North/south and east/west are negated into X and Y, with TVD as Z.
				coords[ ii ] = new Point3D( -nsVals[ ii ], -ewVals[ ii ], tvdVals[ ii ] );
			}
			return coords;
		}

		/// <summary>
		/// Method to calculate TVD.
		/// </summary>
		protected virtual double CalcTVD( double dTVD1, double dMD1, double dMD2, double dIncl1, double dAzim1, double dIncl2, double dAzim2 )
		{
			return SurveyCompLib.Sbl_TVD_mc( dTVD1, dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2 );
		}

		/// <summary>
		/// Method to calculate the delta T.V.D. at the specified M.D.
		/// </summary>
		/// <param name="dMD1">The M.D. of the first station.</param>
		/// <param name="dIncl1">The inclination of the first station.</param>
		/// <param name="dAzim1">The azimuth of the first station.</param>
		/// <param name="dMD2">The M.D. of the second station.</param>
		/// <param name="dIncl2">The inclination of the second station.</param>
		/// <param name="dAzim2">The azimuth of the second station.</param>
		/// <param name="dMD">The M.D.</param>
		/// <param name="pdIncl">Will receive the inclination</param>
		/// <param name="pdAzim">Will receive the azimuth.</param>
		/// <param name="pdDeltaTVD">Will receive the delta TVD.</param>
		/// <param name="pdDeltaNS">Will receive the delta N/S value.</param>
		/// <param name="pdDeltaEW">Will receive the delta E/W value.</param>
		protected virtual void InterpolateDeltaTVDAtMD( double dMD1, double dIncl1, double dAzim1, double dMD2, double dIncl2, double dAzim2, double dMD, out double pdIncl, out double pdAzim, out double pdDeltaTVD, out double pdDeltaNS, out double pdDeltaEW )
		{
			SurveyCompLib.Sbl_InterpolateAtMD_mc(
			dMD1,
			dIncl1,
			dAzim1,
			dMD2,
			dIncl2,
			dAzim2,
			dMD,
			out pdIncl,
			out pdAzim,
			out pdDeltaTVD,
			out pdDeltaNS,
			out pdDeltaEW );
		}
	}
}
