/*
 * Holds a replaceable callback that Send invokes with the previous event args and a payload
 * object. Until Run is assigned, Send calls DefaultSend, which does nothing. Type only records the
 * link kind.
 */
using System;

namespace Velroren.Production.Gis.Data
{
	
	public class HyperLink
	{
		public delegate void ToRun(HyperLinkEventArgs previouslyReturnedArgs, object objectToSend);
		private HyperLinkType type;
		private ToRun _run = new ToRun(DefaultSend);
		
		public ToRun Run {
		    get { return _run; }
		    set { _run = value; }
		} 
		
		public HyperLinkType Type {
		    get { return type; }
		    set { type = value; }
		} 
		
		public void Send(HyperLinkEventArgs previouslyReturnedArgs, object objectToSend){
			_run(previouslyReturnedArgs, objectToSend);
			return;
		}
		
		private static void DefaultSend(HyperLinkEventArgs previouslyReturnedArgs, object objectToSend){
			return;
		}
	}
}
