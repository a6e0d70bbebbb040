using System;
using System.Collections.Generic;
using System.Collections;

using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Layer;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Generic Collection.
    /// It is, generally, used to hold <see cref="ISet"/>.
    /// Currently it is used for base map.
    /// </summary>
    public class SetCollection : IIdentifier, IEnumerable, IEnumerator
    {
        #region >> Class Level Variables <<
        /// <summary>
        /// Internal hash table key = layer name, value = layer element.
        /// </summary>        
        private Hashtable _layersByName = new Hashtable();

        /// <summary>
        /// Internal list holds a elements.
        /// </summary>        
        List<string> _collection = new List<string>();        
        
        /// <summary>
        /// Name of the collection.
        /// </summary>
        string _collectionName = "Unknown";        

        /// <summary>
        /// Identifier.
        /// </summary>
        string _id = "UnknownId";

        /// <summary>
        /// Name.
        /// </summary>
        string _name = "UnknownName";

        /// <summary>
        /// Category ID.
        /// </summary>        
        string _category = "Unknown";

        /// <summary>
        /// Initial position.
        /// </summary>
        int _position = -1;
        #endregion << Class Level Variables >>

        #region >> SetCollection Constructor <<
        /// <summary>
        /// Default constructor.
        /// </summary>        
        public SetCollection(string name)
        {
            // Only the collection name is set here. Id, Name and Category keep their defaults
            // until they are assigned.
            _collectionName = name;
        }
        #endregion << SetCollection Constructor >>

        #region >> Methods <<
        /// <summary>
        /// Number of elements.
        /// </summary>
        /// <returns>Integer.</returns>
        public int Count()
        {
            return _collection.Count;
        }
        #endregion << Methods >>

        #region >> Properties <<
        /// <summary>
        /// Identifier.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Name of the Record Set.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }


        /// <summary>
        /// Category associated with this record set.
        /// </summary>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        #endregion << Properties >>

        #region << IEnumerator >>

        /// <summary>
        /// Get the current object at the specific position.
        /// </summary>
        public object Current
        {
            get
            {
                // Call MoveNext first and only read this while it returns true. At -1 or past the
                // end, the List indexer throws ArgumentOutOfRangeException.
                return _collection[_position];
            }
        }

        /// <summary>
        /// Move the indexer to the next object.
        /// </summary>
        /// <returns>True if the object in next position is available.</returns>
        public bool MoveNext()
        {
            // The collection is its own enumerator, so every caller shares one position. Nested or
            // interleaved loops over the same instance move the same cursor.
            _position++;
            if (_position < _collection.Count)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reset the position to first object.
        /// </summary>
        public void Reset()
        {
            _position = -1;
        }


        /// <summary>
        /// Get IEnumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            // This returns a new enumerator over a copy of the keys, so every foreach starts at the
            // first key and does not move the shared position.
            return new List<string>(_collection).GetEnumerator();
        }

        #endregion << IEnumerator >>

        #region << ILayerCollection >>

        /// <summary>
        /// Get the collecion using the name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public IBasicLayer GetLayer(string name)
        {
            // The Hashtable indexer returns null for an unknown name, so a missing layer gives
            // null rather than an exception.
            return (IBasicLayer)_layersByName[name];
        }

        /// <summary>
        /// Get the collecion using the name.
        /// </summary>
        /// <param name="set"></param>
        /// <returns></returns>
        public IBasicLayer GetLayer(ISet set)
        {
            // Layers are keyed by Id, so a set finds a layer only when set.Id equals that layer's
            // Id.
            return GetLayer(set.Id);
        }

        /// <summary>
        /// Remove the collecion using the name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public void Remove(string name)
        {
            IBasicLayer l = GetLayer(name);
            // The table and the key list must change together. Removing a name that is absent
            // changes neither of them.
            _layersByName.Remove(name);
            _collection.Remove(name);                    
        }

        /// <summary>
        /// Replace a <see cref="ILayer"/> in the collection.
        /// </summary>
        /// <param name="layer"><see cref="ILayer"/> to replace.</param>
        public void Replace(IBasicLayer layer)
        {            
            // Remove comes first because Add ignores ids already present. The replacement layer
            // goes to the end of the key order, not to its old place.
            Remove(layer.Id);
            Add(layer);
        }


        /// <summary>
        /// Add a <see cref="ILayer"/> in the collection.
        /// </summary>
        /// <param name="layer"><see cref="ILayer"/> to add.</param>
        public void Add(IBasicLayer layer)
        {
            string key = layer.Id;
            // A duplicate id is skipped without error and the first layer is kept. Checking the
            // list first also keeps Hashtable.Add from throwing on a duplicate key.
            if (!_collection.Contains(key))
            {
                _layersByName.Add(key, layer);
                _collection.Add(key);
            }
        }

        /// <summary>
        /// Get the list of keys. This can be used for enumeration of the layers.
        /// </summary>
        /// <returns></returns>
        public     List<string> GetList()
        {
            // This is the live key list, not a copy. Adding or removing through it puts it out of
            // step with the layer table.
            return _collection;
        }

        /// <summary>
        /// Does this contain the recorset with the giving name.
        /// </summary>
        /// <param name="name"><see cref="IRecordSet"/> to search in the collection.</param>
        /// <returns>true: if found, otherwise false.</returns>
        public bool Contains(string name)
        {
            // Hashtable.ContainsKey throws on a null key, so a null name is answered here instead.
            if (name == null)
            {
                return false;
            }
            return _layersByName.ContainsKey(name);
        }

        #endregion << IRecordSetCollection >>           
    }
}
