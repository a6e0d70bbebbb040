using System;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// What junctions and edges of a network set share: an id and a name, and a shape record as
    /// value. Changing the id, the name or the value raises the matching event with the element id.
    /// </summary>
    public abstract class NetworkElement : ICloneable
    {
        private string _id;
        private string _name;
        private ShapeRecord _value;
        private ShapeRecord _oldValue;

        public event EventHandler<StringEventArgs> OnIdChanged;
        public event EventHandler<StringEventArgs> OnNameChanged;
        public event EventHandler<StringEventArgs> OnValueChanged;

        protected NetworkElement(string id, string name, ShapeRecord value)
        {
            _id = id;
            _name = name;
            _value = value;
        }

        public string Id
        {
            get { return _id; }
            set
            {
                _id = value;
                Raise(OnIdChanged);
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                Raise(OnNameChanged);
            }
        }

        public string Category { get; set; }

        public object Custom { get; set; }

        public ShapeRecord Value
        {
            get { return _value; }
            set
            {
                _oldValue = _value;
                _value = value;
                Raise(OnValueChanged);
            }
        }

        /// <summary>
        /// Sets the value without raising OnValueChanged.
        /// </summary>
        public ShapeRecord BackDoorValue
        {
            set
            {
                _oldValue = _value;
                _value = value;
            }
        }

        /// <summary>
        /// The value before the last change.
        /// </summary>
        public ShapeRecord OldValue
        {
            get { return _oldValue; }
        }

        /// <summary>
        /// A copy with a copy of the value record and no event subscribers.
        /// </summary>
        public object Clone()
        {
            NetworkElement clone = (NetworkElement)MemberwiseClone();
            clone.OnIdChanged = null;
            clone.OnNameChanged = null;
            clone.OnValueChanged = null;
            clone._value = _value == null ? null : (ShapeRecord)_value.Clone();
            return clone;
        }

        private void Raise(EventHandler<StringEventArgs> handler)
        {
            if (handler != null)
            {
                handler(this, new StringEventArgs(_id));
            }
        }
    }
}
