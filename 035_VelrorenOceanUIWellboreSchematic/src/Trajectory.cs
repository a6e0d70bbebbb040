using System;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Markup;
using System.ComponentModel;
using System.Collections.Specialized;


namespace Velroren.Ocean.UI.WellboreSchematic
{
	/// <summary>
	/// Class to contain a well trajectory.
	/// </summary> 
	[ContentPropertyAttribute( "Stations" )]
	public partial class Trajectory : IAddChild, ICustomData
	{
		/// <summary>
		/// Constructor of the trajectory.
		/// </summary>
		public Trajectory()
		{
			stations = new TrajectoryStationCollection();
			// Adding, removing or replacing stations marks the derived values as stale. Setting a
			// property on a station already in the collection does not raise this event.
			stations.CollectionChanged += new NotifyCollectionChangedEventHandler( stations_CollectionChanged );
		}

		/// <summary>
		/// Gets or sets custom data attached to the trajectory.
		/// </summary>
		[DefaultValue( null )]
		public object CustomData
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the eastings.
		/// </summary>
		[DefaultValue( 0d )]
		public double Eastings
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the northings.
		/// </summary>
		[DefaultValue( 0d )]
		public double Northings
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets whether the data is a 2D survey.
		/// </summary>
		public bool Is2DSurvey
		{
			get
			{
				return is2DSurvey;
			}
			set
			{
				is2DSurvey = value;
				// Changing the mode forces the next Update to recompute in the new mode.
				isInitialized = false;
			}
		}
		/// <summary>
		/// Gets the stations.
		/// </summary>
		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Content )]
		public TrajectoryStationCollection Stations
		{
			get
			{
				return stations;
			}
		}
		/// <summary>
		/// Method to clone the trajectory.
		/// </summary>
		/// <returns>A clone of the trajectory.</returns>
		public Trajectory Clone()
		{
			Trajectory other = new Trajectory();
			foreach( TrajectoryStation station in Stations )
			{
				// The same station objects are added, so editing a station changes both
				// trajectories. Eastings, Northings and CustomData are not carried over.
				other.Stations.Add( station );
			}
			other.Is2DSurvey = this.Is2DSurvey;
			return other;
		}

		/// <summary>
		/// Method to check whether another object is equal to the trajectory.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns>true if the objects are equal. false otherwise.</returns>
		public override bool Equals( object obj )
		{
			Trajectory rhs = obj as Trajectory;
			if( rhs == null )
				return false;
			if( this.Is2DSurvey != rhs.Is2DSurvey )
				return false;
			if( this.Stations.Count != rhs.Stations.Count )
				return false;
			for( int ii = 0; ii < this.Stations.Count; ii++ )
			{
				// Stations are matched by MD only, through CompareTo. TVD, inclination, azimuth,
				// Eastings and Northings are not compared.
				if( this.Stations[ ii ].CompareTo( rhs.Stations[ ii ] ) != 0 )
					return false;
			}
			return true;
		}
		/// <summary>
		/// Get the has code of the object.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			return this.is2DSurvey.GetHashCode() * 397 ^ this.stations.Count.GetHashCode();
		}

		void stations_CollectionChanged( object sender, NotifyCollectionChangedEventArgs e )
		{
			isInitialized = false;
		}

		internal void Update()
		{
			// Recalculates once after each change. A 2D survey derives inclination from MD and
			// TVD; otherwise TVD is derived from inclination and azimuth.
			if( isInitialized )
				return;
			if( Is2DSurvey )
				CalcInclination();
			else
				CalculateTvd();
			// Both calculators set Is2DSurvey, which clears the flag, so it has to be set again
			// after they run.
			isInitialized = true;
		}

		#region IAddChild Members

		void IAddChild.AddChild( object value )
		{
			TrajectoryStation station = value as TrajectoryStation;
			// Lets XAML list stations as content of the trajectory; any other child throws.
			if( station == null )
				throw new ArgumentException( "Should be a TrajectoryStation", "value" );
			stations.Add( station );
		}

		void IAddChild.AddText( string text )
		{
			throw new Exception( "The method or operation is not implemented." );
		}

		#endregion

		private bool is2DSurvey;
		private bool isInitialized;
		private readonly TrajectoryStationCollection stations;
	}
}
