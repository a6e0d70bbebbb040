/*
 * Holds the parameters for a trend-surface raster. Type is fixed to TREND. FieldName starts null
 * and Order defaults to 1. The grid defaults are a cell size of 0.01, a cell count of 1000 and
 * UseCount true. Extent starts null. Setters store values unchecked, so an Order of zero or below
 * is kept.
 */
using System;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
		
	public class RasterCreateTrend : IRasterCreateTrend
    {
    	private RasterCreateMethodType _type = RasterCreateMethodType.TREND;
    	private string _fieldName;
    	private int _order = 1;
    	//image parameters
        private double _cellSize = 0.01;
		private int _cellCount = 1000;
		private bool _useCount = true;
		private IExtent _extent;
		
		
    	public RasterCreateTrend()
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
    	
    	public int Order {
    		get { return _order; }
    		set { _order = value; }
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
