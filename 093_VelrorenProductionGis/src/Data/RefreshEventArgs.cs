/*
 * Event data for a refresh request. It holds a type that is STANDARD unless the caller passes
 * RENDERER. The type can also be changed after construction.
 */
using System;

namespace Velroren.Production.Gis.Data
{
	
	public class RefreshEventArgs :EventArgs
	{
		
		public enum RefreshEventArgsType { STANDARD, RENDERER};
		
		private RefreshEventArgsType _type;
		
		public RefreshEventArgs()
		{
			_type = RefreshEventArgsType.STANDARD;
		}
		
		public RefreshEventArgs(RefreshEventArgsType type)
		{
			_type = type;
		}
    
    	public RefreshEventArgsType Type{
    		get {return _type;}
    		set {_type = value;}
    	}
	}
}
