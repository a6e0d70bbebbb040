/*
 * Event data that wraps a single shape, which can be replaced through Value.
 */
using System;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	
	public class ShapeEventArgs :EventArgs
	{
		private IShape _s;
		
		public ShapeEventArgs(IShape s)
		{
			_s = s;
		}
		public IShape Value{
			get { return _s; }
			set { _s = value;}
		}

    	
    }
}
