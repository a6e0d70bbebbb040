/*
 * Puts an empty set on the map as a graphics layer with no graphics, so the set still has a layer
 * and an id. It copies the set's id to the layer when a set is given.
 */
using System;
using ESRI.ArcGIS.Client;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Layer;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    public class EmptySetLayer : GraphicsLayer, IBasicLayer, IDisposable
    {
        private string _id;
        private object _set;

        public EmptySetLayer(EmptySet emptySet)
        {
            _set = emptySet;
            // With a null set the id stays null, and the layer's ID is not assigned.
            if (_set != null)
            {
                _id = emptySet.Id;
                ID = _id;
                Id = _id;
            }
        }

        public object Set
        {
            get { return _set; }
			set { _set = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public void Dispose()
        {
        }
    }
  
}
