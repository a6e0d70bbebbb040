using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velroren.Ocean.UI.WellboreSchematic
{
	/// <summary>
	/// Class to represent a trajectory station as a M.D and T.V.D pair.
	/// </summary>
	public class TrajectoryStation : IComparable<TrajectoryStation>
	{
		/// <summary>
		/// Gets or sets the T.V.D.
		/// </summary>
		public double TVD
		{
			get
			{
				return m_tvd;
			}
			set
			{
				m_tvd = value;
			}
		}
		/// <summary>
		/// Gets or sets the M.D.
		/// </summary>
		public double MD
		{
			get
			{
				return m_md;
			}
			set
			{
				m_md = value;
			}
		}
		/// <summary>
		/// Gets or sets the Inclination.
		/// </summary>
		public double Inclination
		{
			get
			{
				return m_inclination;
			}
			set
			{
				m_inclination = value;
			}
		}
		/// <summary>
		/// Gets or sets the azimuth.
		/// </summary>
		[DefaultValue( 0.0 )]
		public double Azimuth
		{
			get
			{
				return m_azimuth;
			}
			set
			{
				m_azimuth = value;
			}
		}
		/// <summary>
		/// Constructs a default station.
		/// </summary>
		public TrajectoryStation()
		{
		}
		/// <summary>
		/// Constructs a station from the M.D., inclination and azimuth values.
		/// </summary>
		/// <param name="md">The M.D.</param>
		/// <param name="inclination">The inclination.</param>
		/// <param name="azimuth">The azimuth.</param>
		public TrajectoryStation( double md, double inclination, double azimuth )
		{
			m_md = md;
			m_inclination = inclination;
			// TVD stays 0 until CalculateTvd fills it.
			Azimuth = azimuth;
		}
		/// <summary>
		/// Constructs a station from the M.D. and T.V.D values.
		/// </summary>
		/// <param name="md">The M.D.</param>
		/// <param name="tvd">The T.V.D.</param>
		public TrajectoryStation( double md, double tvd )
		{
			m_md = md;
			// Inclination and azimuth stay 0 until CalcInclination derives them.
			m_tvd = tvd;
		}
		#region IComparable<TrajectoryStation> members

		/// <summary>
		/// Method to compare the station to another one.
		/// </summary>
		/// <param name="other">The other station.</param>
		/// <returns>The comparer value.</returns>
		public int CompareTo( TrajectoryStation other )
		{
			// A null station sorts before any station.
			if( other == null )
				return 1;
			// double.CompareTo orders NaN below every number, so a station with a NaN MD sorts
			// first.
			return m_md.CompareTo( other.m_md );
		}

		#endregion
		private double m_md;
		private double m_tvd;
		private double m_inclination;
		private double m_azimuth;
	}

	/// <summary>
	/// Class represents a trajectory station collection.
	/// </summary>
	public class TrajectoryStationCollection : ObservableCollection<TrajectoryStation>
	{
		/// <summary>
		/// Only code in this assembly can create a collection.
		/// </summary>
		internal TrajectoryStationCollection()
		{
		}

		internal int BinarySearch( TrajectoryStation station )
		{
			// The cast relies on ObservableCollection's default constructor storing items in a
			// List. The search raises no change events and needs the stations sorted by MD.
			return ( (List<TrajectoryStation>)this.Items ).BinarySearch( station );
		}
	}
}
