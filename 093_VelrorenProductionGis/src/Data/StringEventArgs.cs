/*
 * Event data that carries a single string, which can be replaced through Value.
 */
using System;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	
	public class StringEventArgs :EventArgs
	{
		private string _s;
		
		public StringEventArgs(string s)
		{
			_s = s;
		}
		public string Value{
			get { return _s; }
			set { _s = value;}
		}

    	
    }
}
