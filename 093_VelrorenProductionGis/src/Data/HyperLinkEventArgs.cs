/*
 * Carries the event data passed along a hyperlink: the linked record set, a layer set, a row index
 * and the HyperLink that raised it. LayerSet and HyperLink are fixed at construction. Record set,
 * layer and index stay settable, so a handler can update them before passing the args on.
 */
using System;

namespace Velroren.Production.Gis.Data
{
	
	public class HyperLinkEventArgs : EventArgs
	{
		private IRecordSet _linkedSet;
        private object _layer;
        private readonly object _layerSet;
        private readonly HyperLink _hyperlink;
        /// <summary>
        /// Stays -1 when the parameterless constructor is used, until Index is assigned.
        /// </summary>
        private int _index = -1;

        public HyperLinkEventArgs()
        {
        }

        public HyperLinkEventArgs(IRecordSet linkedSet, object layerSet, int index, HyperLink hyperLink)
        {
            _linkedSet = linkedSet;
            _layerSet = layerSet;
            _hyperlink = hyperLink;
            _index = index;
        }
        
        public int Index {
        	get { return _index;}
        	set { _index = value;}
        }
        
        public object LayerSet {
        	get { return _layerSet; }
        }
        
        public HyperLink HyperLink {
        	get {return _hyperlink; }
        }
        
        public IRecordSet LinkedSet {
        	get { return _linkedSet; }
        	set { _linkedSet = value; }
        }
        
        public object Layer {
        	get { return _layer; }
        	set { _layer = value; }
        }
      
	}
		
}
