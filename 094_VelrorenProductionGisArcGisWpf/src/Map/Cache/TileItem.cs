/*
 * Identifies one map tile by zoom level, row and column, with an optional URL for fetching it.
 */
namespace Velroren.Production.Gis.ArcGisWpf.Map.Cache
{
	public class TileItem
	{
		private string url;

		private int _row;
		private int _column;
		private int _level;

		public string Url
		{
			get { return url; }
			set { url = value; }
		}

		public int Row
		{
			get { return _row; }
			set { _row = value; }
		}

		public int Column
		{
			get { return _column; }
			set { _column = value; }
		}

		public int Level
		{
			get { return _level; }
			set { _level = value; }
		}

		/// <summary>
		/// Leaves Url null; the other constructor sets the URL along with the same three indices.
		/// </summary>
		public TileItem(int level, int row, int column)
		{
			Level = level;
			Row = row;
			Column = column;
		}

		public TileItem(string url, int level, int row, int column)
		{
			Url = url;
			Level = level;
			Row = row;
			Column = column;
		}
	}
}
