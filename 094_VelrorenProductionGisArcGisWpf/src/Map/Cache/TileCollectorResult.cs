/*
 * Records one tile collection run: its name, start and end times, extents, tile count, total bytes
 * and a layer object. The timing figures are recomputed from StartTime, EndTime and Count on every
 * read, so they reflect later changes to those values.
 */
using System;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.ArcGisWpf.Map.Cache
{
	public class TileCollectorResult
	{
		private string _name;
		private DateTime _startTime;
		private DateTime _endTime;

		private IExtent _extent;
		private IExtent _fullExtent;

		private int _count;

		private TimeSpan _elapseTime;
		private double _elapseMinutes;
		private double _secondsPerTile;

		private long _totalByteSize;

		private object _layer;

		public string Name
		{
			get { return _name; }
			internal set { _name = value; }
		}

		public DateTime StartTime
		{
			get { return _startTime; }
			internal set { _startTime = value; }
		}
		/// <summary>
		/// Both times start at construction time, so elapsed figures stay near zero until EndTime
		/// is set.
		/// </summary>
		public TileCollectorResult(string name)
		{
			_name = "Unknown_" + new Guid();
			_startTime = DateTime.Now;
			_endTime = DateTime.Now;

			Name = name;
		}

		public DateTime EndTime
		{
			get { return _endTime; }
			internal set { _endTime = value; }
		}

		public IExtent Extent
		{
			get { return _extent; }
			internal set { _extent = value; }
		}

		public IExtent FullExtent
		{
			get { return _fullExtent; }
			internal set { _fullExtent = value; }
		}

		public int Count
		{
			get { return _count; }
			internal set { _count = value; }
		}

		public TimeSpan ElapseTime
		{
			get
			{
				CollectTimeResults();

				return _elapseTime;
			}
		}

		public double ElapseMinutes
		{
			get
			{
				CollectTimeResults();

				return _elapseMinutes;
			}
		}

		public double SecondsPerTile
		{
			get
			{
				CollectTimeResults();

				return _secondsPerTile;
			}
		}

		/// <summary>
		/// Derives all three timing fields; e.g. 120 seconds over 60 tiles gives 2 minutes and 2.0
		/// seconds per tile. A Count of zero makes the floating division yield infinity, or NaN
		/// when no time has passed.
		/// </summary>
		private void CollectTimeResults()
		{
			_elapseTime = EndTime - StartTime;
			_elapseMinutes = _elapseTime.TotalMinutes;
			_secondsPerTile = _elapseTime.TotalSeconds/Count;
		}


		public long TotalByteSize
		{
			get { return _totalByteSize; }
			internal set { _totalByteSize = value; }
		}
		public object Layer
		{
			get { return _layer; }
			set { _layer = value; }
		}

		public long FileSizePerTile
		{
			get
			{
				// Integer division truncates, e.g. 1000 bytes over 3 tiles gives 333; -1 signals
				// that no tiles were counted.
				if (_count != 0)
				{
					return _totalByteSize/Count;
				}
				return -1;
			}
		}
	}
}
