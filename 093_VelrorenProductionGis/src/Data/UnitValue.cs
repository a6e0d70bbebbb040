/*
 * Pairs a value of any type with a Unit and compares two such pairs, converting the numeric value
 * from this unit into the other's unit before comparing.
 */
using System;

using Velroren.Production.Gis.Utilities;

namespace Velroren.Production.Gis.Data
{
    public class UnitValue
    {
        private Unit _unit = Unit.DEGREE;
        private Object _value;

        public UnitValue(Unit unit, Object value)
        {
            _unit = unit;
            _value = value;
            // A NaN double is stored as 0.0 instead.
            if (value is Double && Double.IsNaN((Double)value))
            {
                _value = 0.0;
            }            
        }

        public Unit Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        public Object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public bool Compare(Object obj)
        {
            bool isEqual = false;            

            var uv = obj as UnitValue;
            if (uv == null)
            {
                return false;
            }            
            // Object == compares references, so two separately boxed equal numbers fail this test
            // and fall through to the conversion path.
            if (uv.Unit == Unit && uv.Value == Value)
            {                
                isEqual = true;
            }
            else if (_value != null && uv.Value != null)
            {
                // The comparison after conversion is exact. Any failed conversion, such as a
                // non-numeric string, leaves the result false.
                try
                {
                    var first = Convert.ToDouble(_value);
                    var second = Units.Convert(first, _unit, uv.Unit);
                    var sval = Convert.ToDouble(uv.Value);
                    if (sval == second)
                    {
                        isEqual = true;
                    }
                }
                catch (Exception)
                {                    
                }
            }

            return isEqual;
        }
    }
}
