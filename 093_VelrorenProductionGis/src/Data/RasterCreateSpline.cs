/*
 * Holds the parameters for a spline raster. Type is fixed to SPLINE. Besides the grid settings,
 * the only input is FieldName, which starts null. The grid defaults are a cell size of 0.01, a
 * cell count of 1000 and UseCount true. Extent starts null. All values are stored as given, with
 * no checks.
 */
using System;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
		
	public class RasterCreateSpline : IRasterCreateSpline
    {
    	private RasterCreateMethodType _type = RasterCreateMethodType.SPLINE;
    	private string _fieldName;
    	
    	//image parameters
        private double _cellSize = 0.01;
		private int _cellCount = 1000;
		private bool _useCount = true;
		private IExtent _extent;

    	public RasterCreateSpline()
    	{
    		
    	}
    	
    	public RasterCreateMethodType Type {
    		get {return _type; }		
    	}
    	
    	public string FieldName {
            get { return _fieldName; }
            set { _fieldName = value; }
        }
    	
    	public double CellSize {
            get { return _cellSize; }
            set { _cellSize = value; }
        }
    	
    	public int CellCount  {
    		get { return _cellCount; }
    		set { _cellCount = value; }
    	}
    	
    	public bool UseCount{
    		get { return _useCount; }
    		set { _useCount = value; }
    	}

    	public IExtent Extent {
    		get { return _extent; }
    		set { _extent = value; }
    	}
        
    }
}
