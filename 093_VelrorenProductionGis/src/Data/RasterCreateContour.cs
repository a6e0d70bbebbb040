/*
 * Holds the parameters for building a contour raster. Type is fixed to CONTOUR and has no setter.
 * The defaults are an interval of 100, 20 lines, a cell size of 0.01, 1000 cells and UseCount on.
 * Both interval and line count are kept, as are both cell size and cell count. Which of each pair
 * is applied is left to the code that reads this object.
 */
using System;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
		
	public class RasterCreateContour : IRasterCreateContour
    {
    	private IExtent _extent;
        private RasterCreateMethodType _type = RasterCreateMethodType.CONTOUR;
        private double _interval = 100;
        private double _cellSize = 0.01;   
		private int _lineCount = 20;
		private int _cellCount = 1000;
		/// <summary>
		/// Defaults to true; this class itself does not use the flag to choose between CellCount
		/// and CellSize.
		/// </summary>
		private bool _useCount = true;
		
    	public RasterCreateContour()
    	{
    		
    	}
    	
    	public RasterCreateMethodType Type {
    		get {return _type; }		
    	}
    	
    	public double Interval {
            get { return _interval; }
            set { _interval = value; }
        }   
    	
    	public double CellSize {
            get { return _cellSize; }
            set { _cellSize = value; }
        }   
    	
    	public int LineCount {
    		get { return _lineCount; }
    		set { _lineCount = value; }
    	}
    	
    	public int CellCount  {
    		get { return _cellCount; }
    		set { _cellCount = value; }
    	}
    	
    	public bool UseCount{
    		get { return _useCount; }
    		set { _useCount = value; }
    	}

        public Velroren.Production.Gis.Shape.IExtent Extent {
            get { return _extent; }
            set { _extent = value; }
        }
        
    }
}
