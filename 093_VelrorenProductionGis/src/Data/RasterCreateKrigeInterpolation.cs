/*
 * Holds the parameters for a kriging-interpolation raster. Type is fixed to KRIGEINTERPOLATION.
 * FieldName starts null. Radius defaults to 0, unlike the kernel-density class, where it defaults
 * to 1.0. The grid defaults are a cell size of 0.01, a cell count of 1000 and UseCount true.
 * Extent starts null. No setter validates its input, so a negative radius or zero cell size is
 * stored as given.
 */
using System;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
		
	public class RasterCreateKrigeInterpolation : IRasterCreateKrigeInterpolation
    {
    	private RasterCreateMethodType _type = RasterCreateMethodType.KRIGEINTERPOLATION;
    	private string _fieldName;
    	private double _radius  = 0;
    	//image parameters
        private double _cellSize = 0.01;
		private int _cellCount = 1000;
		private bool _useCount = true;
		private IExtent _extent;
		
    	public RasterCreateKrigeInterpolation()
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
    	
    	public double Radius {
            get { return _radius; }
            set { _radius = value; }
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
