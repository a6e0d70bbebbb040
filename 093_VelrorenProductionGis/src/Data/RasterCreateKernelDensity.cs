/*
 * Holds the parameters for a kernel-density raster. Type is fixed to KERNELDENSITY. FieldName
 * starts null and must be set by the caller. The radius defaults to 1.0 and the scale factor to
 * 5.0. Grid size is given both as a cell size of 0.01 and a cell count of 1000, together with
 * UseCount, which is on by default. Extent starts null. The class only stores values and checks
 * none of them.
 */
using System;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
		
	public class RasterCreateKernelDensity : IRasterCreateKernelDensity
    {
    	private RasterCreateMethodType _type = RasterCreateMethodType.KERNELDENSITY;
    	private string _fieldName;
    	private double _radius = 1.0;
    	private double _scaleFactor = 5.0;
    	//image parameters
        private double _cellSize = 0.01;
		private int _cellCount = 1000;
		private bool _useCount = true;
		
		private IExtent _extent;

    	public RasterCreateKernelDensity()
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
    	
    	public double ScaleFactor {
            get { return _scaleFactor; }
            set { _scaleFactor = value; }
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
