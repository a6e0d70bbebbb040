using System;
using System.Collections.Generic;
using Velroren.Production.Gis.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Velroren.Production.Gis.Map
{
    /// <summary>
    /// DragDropObject Class
    /// </summary>
    public class DragDropObject : ICloneable, ISerializable
    {
        string _id;
        string _category;
        object _decorator;
        string _name;
        /// <summary>
        /// Defaults to NETWORKSET when no type is given, and also when a stored "Type" string
        /// matches none of the known names.
        /// </summary>
        LayerSubType _layerSubtype = LayerSubType.NETWORKSET;
        DragDropDelegate _dragDropDelegate;
        /// <summary>
        /// Starts empty rather than null, so a default-built object still writes a string under
        /// "Delegate".
        /// </summary>
        string _dragDropDelegateTag = "";

        /// <summary>
        /// Represents Drag and Drop delegate property
        /// </summary>
        /// <returns>ISpatialSet item</returns>
        public delegate ISpatialSet DragDropDelegate();

        /// <summary>
        /// Constructor.
        /// </summary>
        public DragDropObject()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="name">name</param>
        /// <param name="category">URL | File .... </param>
        /// <param name="decorator">decorator</param>
        /// <param name="type">data type - SHP | DXF | ...</param>
        /// <param name="dragDropDelegate">drag and drop delegate</param>
        public DragDropObject(string id, string name, string category, object decorator, LayerSubType type, DragDropDelegate dragDropDelegate)
        {
            _id = id;
            _name = name;
            _category = category;
            _decorator = decorator;
            _layerSubtype = type;

            // The delegate is never serialized; only the tag string persists, so a restored object
            // has a null delegate.
            _dragDropDelegate = dragDropDelegate;
        }

        /// <summary>
        /// Get/set an id
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Get/set a name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Get/set a category
        /// </summary>
        public string Category
        {
            get
            {
                return _category;
            }
            set
            {
                _category = value;
            }
        }

        /// <summary>
        /// Get/set a decorator
        /// </summary>
        public object Decorator
        {
            get
            {
                return _decorator;
            }
            set
            {
                _decorator = value;
            }
        }

        /// <summary>
        /// Get/set a data object type
        /// </summary>
        public LayerSubType Type
        {
            get
            {
                return _layerSubtype;
            }
            set
            {
                _layerSubtype = value;
            }
        }

        /// <summary>
        /// Get/set a drag and drop delegate
        /// </summary>
        [XmlIgnore]
        public DragDropDelegate DragDropDelegateItem
        {
            get
            {
                return _dragDropDelegate;
            }
            set
            {
                _dragDropDelegate = value;
            }
        }

        /// <summary>
        /// Get/set a drag and drop delegate Tag
        /// </summary>
        public string DragDropDelegateTag
        {
            get
            {
                return _dragDropDelegateTag ;
            }
            set
            {
                _dragDropDelegateTag =  value;
            }
        }

        /// <summary>
        /// Serializing constructor.
        /// </summary>
        /// <param name="si">serialization info</param>
        /// <param name="context">context</param>
        protected DragDropObject(SerializationInfo si, StreamingContext context)
        {
            // Entries are copied into a dictionary so absent keys can be skipped instead of
            // throwing, which lets data missing some entries still load.
            Dictionary<string, object> items = new Dictionary<string, object>();
            SerializationInfoEnumerator siEnum = si.GetEnumerator();
            while (siEnum.MoveNext())
                items.Add(siEnum.Name, siEnum.Value);
            object val;

            if (items.TryGetValue("ID", out val))
            {
                // The "as" cast yields null instead of throwing when a stored value is not a
                // string.
                _id = val as string;
            }
            if (items.TryGetValue("Name", out val))
            {
                _name = val as string;
            }
            if (items.TryGetValue("Category", out val))
            {
                _category = val as string;
            }
             if (items.TryGetValue("Decorator", out val))
            {
                _decorator = val;
            }
            if (items.TryGetValue("Type", out val))
            {
                // The type is stored by name, so renaming a LayerSubType member makes older saved
                // data fall back to NETWORKSET.
                string value = val as string;
                if (value == LayerSubType.ANIMATIONSET.ToString())
                    _layerSubtype = LayerSubType.ANIMATIONSET;
                else if (value == LayerSubType.FEATURESET.ToString())
                    _layerSubtype = LayerSubType.FEATURESET;
                else if (value == LayerSubType.NETWORKSET.ToString())
                    _layerSubtype = LayerSubType.NETWORKSET;
                else if (value == LayerSubType.OTHER.ToString())
                    _layerSubtype = LayerSubType.OTHER;
                else if (value == LayerSubType.RASTERSET.ToString())
                    _layerSubtype = LayerSubType.RASTERSET;
                else if (value == LayerSubType.SHAPERECORDSET.ToString())
                    _layerSubtype = LayerSubType.SHAPERECORDSET;
            }
            // Only the tag is restored; the callback must be reattached by the caller.
            if (items.TryGetValue("Delegate", out val))
            {
                _dragDropDelegateTag = val as string;
            }
         }

        /// <summary>
        /// Serializing method of ISerializable interface.
        /// </summary>
        /// <param name="info">serialization info</param>
        /// <param name="context">checkpoints streams and enables resumption at defined points in a graph.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These key names must match those read in the serializing constructor.
            info.AddValue("ID", _id);
            info.AddValue("Name", _name);
            info.AddValue("Category", _category);
            info.AddValue("Decorator", _decorator);
            string lt = _layerSubtype.ToString();
            info.AddValue("Type", lt);
            info.AddValue("Delegate", _dragDropDelegateTag);
        }

        /// <summary>
        /// Makes a copy of a DragDropObject.
        /// </summary>
        /// <returns>copy</returns>
        public object Clone()
        {
            // The copy is shallow: the decorator and delegate are shared with the original, and
            // the tag is not copied, so the clone's tag is empty.
            DragDropObject drag = new DragDropObject(_id, _name, _category, _decorator, _layerSubtype, _dragDropDelegate);
            return drag;
        }
    }
}
