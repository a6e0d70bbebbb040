/*
 * Maps attribute values to symbols for unique-value rendering, keeps a default symbol, and reports
 * changes through INotifyPropertyChanged. Entries live in a Hashtable keyed by value. AddSymbol
 * inserts only new keys and counts them, while SetSymbol also replaces existing entries and raises
 * a change. DefaultSymbol and Symbol read and write the same field. A flag set in AddSymbol
 * records whether any added NetworkLineSymbol has a gradient.
 */
using System;
using System.Linq;
using System.Collections;
using System.ComponentModel;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Renderer
{
    public class UniqueRenderer : IUniqueRenderer, INotifyPropertyChanged, ICloneable
    {
        #region Variables
        private Hashtable _valueTable = new Hashtable();
        private object _defaultsymbol;
        private Field _field;
        /// <summary>
        /// Counts keys added through AddSymbol; replacing a symbol with SetSymbol leaves it
        /// unchanged.
        /// </summary>
        private int _count = 0;
        /// <summary>
        /// Set once a NetworkLineSymbol with a Gradient is added and never reset; symbols swapped
        /// in for an existing key are not inspected.
        /// </summary>
        private bool _hasVariableSymbols = false;
        #endregion

        #region Names
        public static string DEFAULTSYMBOL = "DefaultSymbol";
        public static string FIELD = "Field";
        public static string SYMBOL = "Symbol";
        #endregion



        public UniqueRenderer() { }
        #region IRenderer Members

        public object DefaultSymbol
        {
            get
            {
                return _defaultsymbol;
            }
            set
            {
                _defaultsymbol = value;
                NotifyPropertyChanged(DEFAULTSYMBOL);
            }
        }
        #endregion

        #region IUniqueRenderer Members
        public virtual void AddSymbol(object value, object symbol)
        {
            // A key already present is ignored and its first symbol stays. Hashtable throws
            // ArgumentNullException for a null key, and no change is notified here.
            if (!_valueTable.Contains(value))
            {
                _valueTable.Add(value, symbol);
                _count++;
                NetworkLineSymbol networklinesymbol = symbol as NetworkLineSymbol;
                if (networklinesymbol != null && networklinesymbol.Gradient != null)
                {
                    _hasVariableSymbols = true;
                }
            }
        }

        public int Count
        {
            get { return _count; }
        }

        public Field Field0
        {
            get
            {
                return _field;
            }
            set
            {
                _field = value;
                NotifyPropertyChanged(FIELD);
            }
        }

        public object GetSymbol(object value)
        {
            return _valueTable[value];
        }

        public void SetSymbol(object value, object symbol)
        {
            // Null is stopped before it reaches the Hashtable; new keys go through AddSymbol so
            // that Count and the gradient flag stay current.
            if (value == null) return;
            if (!_valueTable.Contains(value)) AddSymbol(value, symbol);
            else
            {

                _valueTable[value] = symbol;
            }
            this.NotifyPropertyChanged(SYMBOL);
        }

        public ArrayList GetValues()
        {
            ArrayList values = new ArrayList();
            // Hashtable enumeration order is unspecified, so the list need not follow insertion
            // order.
            foreach (var value in _valueTable.Keys)
            {
                values.Add(value);
            }
            return values;
        }

        public ISymbol Symbol
        {
            get
            {
                // Returns null when the shared default is not an ISymbol.
                return _defaultsymbol as ISymbol;
            }
            set
            {
                _defaultsymbol = value;
                this.NotifyPropertyChanged(DEFAULTSYMBOL);
            }
        }

        public object Clone()
        {
            UniqueRenderer render = new UniqueRenderer();
            render.DefaultSymbol = this.DefaultSymbol;
            render.Field0 = this.Field0;
            render.Symbol = this.Symbol;
            // Each symbol is cloned and added through AddSymbol, which rebuilds Count and the
            // gradient flag in the copy.
            foreach (var key in _valueTable.Keys)
            {
                ISymbol obj = _valueTable[key] as ISymbol;
                ISymbol clone = obj.Clone() as ISymbol;
                render.AddSymbol(key, clone);
            }
            return render;

        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }


        public bool HasVariableSymbols()
        {
            return _hasVariableSymbols;
        }
    }
}
