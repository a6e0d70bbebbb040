/*
 * Pairs a shape with the symbol used to draw it, plus a Hashtable of named extra properties. All
 * three property methods ignore a null name: SetProperty does nothing, GetProperty returns null
 * and HasProperty returns false. The three-argument constructor stores the given table itself, not
 * a copy, so later changes show on both sides.
 */
using System.Collections;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Data
{
    public class ShapeSymbol : IShapeSymbol
	{
		private IShape _shape;
		private ISymbol _symbol;
		private Hashtable _props = new Hashtable();
		
		public ShapeSymbol()
		{}
		
		public ShapeSymbol(IShape shape, ISymbol symbol)
		{
			_shape = shape;
			_symbol = symbol;
		}
		public ShapeSymbol(IShape shape, ISymbol symbol, Hashtable props)
		{
			_shape = shape;
			_symbol = symbol;
			_props = props;
		}


        #region IShapeSymbol Members

        public IShape Shape
        {
            get { return _shape; }
            set { _shape = value; }
        }

        public ISymbol Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        /// <summary>
        /// Removes any existing entry before adding, because Hashtable.Add throws on a duplicate
        /// key. Setting "color" twice leaves only the second value.
        /// </summary>
        public void SetProperty(string propertyName, object value)
        {
            if (propertyName != null)
            {
                if (this._props.ContainsKey(propertyName))
                {
                    _props.Remove(propertyName);
                }
                this._props.Add(propertyName, value);
            }
        }

        /// <summary>
        /// The Hashtable indexer returns null for a missing key, so an absent property and one
        /// stored as null look the same here; use HasProperty to tell them apart.
        /// </summary>
        public object GetProperty(string propertyName)
        {
            object o = null;
            if (propertyName != null)
            {
                o = this._props[propertyName];
            }
            return o;
        }

        public bool HasProperty(string propertyName)
        {
            bool propHas = false;
            if (propertyName != null)
            {
                propHas = this._props.ContainsKey(propertyName);
            }
            return propHas;
        }

        #endregion
	}
}
