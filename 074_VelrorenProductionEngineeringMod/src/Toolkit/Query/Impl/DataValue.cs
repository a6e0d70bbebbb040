/*
 * Holds one query value together with its declared query data type, both fixed at construction,
 * and exposes typed accessors that mostly return the value only when the declared type matches and
 * a default otherwise. CompareTo orders two values of the same type by the wrapped object's own
 * ordering, with null and DBNull counting as equal, and orders values of different types by their
 * type names. Equals and the equality operators build on CompareTo, and the relational operators
 * reject null operands.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    public class DataValue : IDataValue, IComparable
    {
        private readonly QueryDataTypes m_dataType;
        private readonly object m_dataValue;

        #region Constructors

        public DataValue(QueryDataTypes dataType, object dataValue)
        {
            if (dataType == null)
            {
                throw new ArgumentNullException("dataType");
            }

            // Only DATAKEY values must carry an object, because Entity casts it; other types may
            // hold null, which CompareTo and GetHashCode treat the same as DBNull.
            if (dataType == QueryDataTypes.DATAKEY && dataValue == null)
            {
                throw new ArgumentNullException("dataValue");
            }

            m_dataType = dataType;
            m_dataValue = dataValue;
        }

        #endregion

        #region Public Methods

        public override string ToString()
        {
            // A null value is formatted as an empty string, so nothing follows the colon.
            return string.Format("{0}: {1}", m_dataType.ToString(), Object);
        }

        #endregion

        public sbyte Byte
        {
            // This accessor does not check the data type, and Convert.ToSByte throws
            // OverflowException for values outside -128 to 127, such as 200.
            get { return Convert.ToSByte(m_dataValue); }
        }

        public bool Null
        {
            get { return m_dataType.Equals(QueryDataTypes.NULL); }
        }

        public double Double
        {
            get
            {
                if (m_dataType.Equals(QueryDataTypes.DOUBLE))
                {
                    return Convert.ToDouble(m_dataValue);
                }
                // A value of any other data type reads as 0.0, the same as a stored zero.
                return 0.0;
            }
        }

        public long Long
        {
            get
            {
                if (m_dataType.Equals(QueryDataTypes.BIGINT))
                {
                    return Convert.ToInt64(m_dataValue);
                }
                return 0L;
            }
        }

        public string String
        {
            get
            {
                if (m_dataType == QueryDataTypes.NVARCHAR ||
                    m_dataType == QueryDataTypes.VARCHAR ||
                    m_dataType == QueryDataTypes.NCHAR ||
                    m_dataType == QueryDataTypes.CHAR)
                {
                    // DBNull becomes null here; any other stored object is cast directly, so it
                    // must be a string or null.
                    if (m_dataValue is DBNull) return null;

                    return (string)m_dataValue;
                }
                return null;
            }
        }

        public object Object
        {
            get { return m_dataValue; }
        }

        public short Short
        {
            get
            {
                if (m_dataType.Equals(QueryDataTypes.SMALLINT))
                {
                    return Convert.ToInt16(m_dataValue);
                }
                return 0;
            }
        }

        public int Int
        {
            get
            {
                if (m_dataType.Equals(QueryDataTypes.INTEGER))
                {
                    return Convert.ToInt32(m_dataValue);
                }
                return 0;
            }
        }

        public bool Boolean
        {
            // False is returned both for a BOOLEAN holding false and for every other data type.
            get { return m_dataType.Equals(QueryDataTypes.BOOLEAN) && Convert.ToBoolean(m_dataValue); }
        }

        public float Float
        {
            get
            {
                if (m_dataType.Equals(QueryDataTypes.FLOAT))
                {
                    return Convert.ToSingle(m_dataValue);
                }

                return 0.0f;
            }
        }

        public IUnit Unit
        {
            // No unit is ever attached, whatever the data type.
            get { return null; }
        }

        public IEntityDefinition Entity
        {
            get
            {
                if (m_dataType == QueryDataTypes.DATAKEY)
                {
                    // The cast throws InvalidCastException if a DATAKEY value is not an
                    // IEntityDefinition.
                    var ent = (IEntityDefinition) m_dataValue;
                    return ent;
                }
                return null;
            }
        }

        public string DataTypeName()
        {
            return m_dataType.ToString();
        }

        public QueryDataTypes Datatype()
        {
            return m_dataType;
        }

        #region Comparison Methods

        public int CompareTo(object obj)
        {
            if (obj is IDataValue)
            {
                var other = (IDataValue) obj;
                if (other.Datatype() == Datatype())
                {
                    // Two missing values of the same type compare as equal; if only this value is
                    // missing, it is not IComparable and the comparison throws below.
                    if ((m_dataValue == null || m_dataValue is DBNull) &&
                        (other.Object == null || other.Object is DBNull))
                    {
                        return 0;
                    }
                    if (m_dataValue is IComparable)
                    {
                        // Ordering is delegated to the stored object, so both objects need
                        // compatible runtime types: Int32.CompareTo throws ArgumentException when
                        // given an Int64.
                        return ((IComparable) m_dataValue).CompareTo((IComparable) other.Object);
                    }
                    throw new ArgumentException(ResourceHelper.Exception_InvalidComparison("IDataValue"));
                }
                // Across data types the contents are ignored; the result is the string comparison
                // of the two type names.
                return DataTypeName().CompareTo(other.DataTypeName());
            }
            throw new ArgumentException(ResourceHelper.Exception_InvalidComparison("IDataValue"));
        }

        public override bool Equals(object obj)
        {
            // Equality follows CompareTo, including the ordering by type name across data types; a
            // null or non-IDataValue argument is not equal.
            return obj is IDataValue && CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            // Null and DBNull share hash 0, matching CompareTo, which treats them as equal.
            return (m_dataValue == null || m_dataValue is DBNull) ? 0 : m_dataValue.GetHashCode();
        }

        public static bool operator ==(DataValue d1, DataValue d2)
        {
            // This also covers both operands being null, which are equal.
            if (ReferenceEquals(d1, d2))
            {
                return true;
            }

            if (ReferenceEquals(d1, null) || ReferenceEquals(d2, null))
            {
                return false;
            }

            return d1.Equals(d2);
        }

        public static bool operator !=(DataValue d1, DataValue d2)
        {
            return (!(d1 == d2));
        }

        public static bool operator <(DataValue d1, DataValue d2)
        {
            // Unlike ==, the ordering operators throw on a null operand instead of returning a
            // result.
            if (ReferenceEquals(d1, null))
            {
                throw new ArgumentNullException("d1");
            }

            if (ReferenceEquals(d2, null))
            {
                throw new ArgumentNullException("d2");
            }

            return (d1.CompareTo(d2) < 0);
        }

        public static bool operator >(DataValue d1, DataValue d2)
        {
            if (ReferenceEquals(d1, null))
            {
                throw new ArgumentNullException("d1");
            }

            if (ReferenceEquals(d2, null))
            {
                throw new ArgumentNullException("d2");
            }

            return (d1.CompareTo(d2) > 0);
        }

        #endregion
    }
}
