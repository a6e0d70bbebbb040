/*
 * Wraps a 32-bit unsigned mask around an enum type E, so its values can be combined, tested,
 * removed and listed as single bits. ToMask turns each enum value or sequence into a uint, and
 * every operation works bitwise on the one _mask field. ToEnumValue turns bits back into E by
 * boxing the number and unboxing it as E. Because this is a struct, assignment copies the mask, so
 * Add or Remove on a copy leaves the original unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace NORVOTOR.Utilities
{
    //--------------------------------------------------------------------------
    /// <summary>
    /// Provides a general bitmask class for sugaring the use of bitmasks.
    /// </summary>
    //--------------------------------------------------------------------------

    [CLSCompliant(false)]
    [Serializable]
    public struct BitMask<E> where E : IConvertible
    {
        //----------------------------------------------------------------------
        // Constructors
        //----------------------------------------------------------------------
        public BitMask(E enumVal)
        {
            // The mask holds 32 bits; enum values are read through ToInt32 or ToUInt32, so E must fit in 32
            // bits.
            _mask = ToMask(enumVal);
        }
        /// <summary>
        /// All values are ORed together, and a null sequence gives an empty mask.
        /// </summary>
        public BitMask(IEnumerable<E> enumVals)
        {
            _mask = ToMask(enumVals);
        }

        //----------------------------------------------------------------------
        // Public class members
        //----------------------------------------------------------------------
        public E EnumValue 
        { 
            // If unboxing the mask as E throws InvalidCastException, the getter retries by
            // unboxing the mask as int.
            get 
            {
                try 
                { 
                    return ToEnumValue(_mask); 
                }
                catch (InvalidCastException)
                {
                    return (E)(object)(int)this;
                }
            } 
        }
        /// <summary>
        /// Reading the indexer requires all of enumVal's bits to be set; writing it sets or clears
        /// them.
        /// </summary>
        public bool this[E enumVal] { get { return HasAll(enumVal); } set { SetHas(enumVal, value); } }
        public bool HasAll(E enumVal)
        {
            uint mask = ToMask(enumVal);
            // With a mask of 0b0110, enumVal 0b0010 gives true, while 0b0011 gives false because
            // bit 0 is missing.
            return (_mask & mask) == mask;
        }
        public bool HasAny(E enumVal)
        {
            // Any overlap counts. An enumVal of 0 has no bits, so this returns false, whereas
            // HasAll returns true for 0.
            uint mask = ToMask(enumVal);
            return (_mask & mask) != 0;
        }
        public bool Has(E enumVal)
        {
            // Uses the same any-bit test as HasAny.
            uint mask = ToMask(enumVal);
            return (_mask & mask) != 0;
        }
        public bool Is(E enumVal)
        {
            // Requires the whole mask to equal the value exactly, not just contain it.
            return ToMask(enumVal) == _mask;
        }
        public void SetHas(E enumVal)
        {
            SetHas(enumVal, true);
        }
        public void SetHas(E enumVal, bool has)
        {
            if (has)
            {
                Add(enumVal);
            }
            else
            {
                Remove(enumVal);
            }
        }
        public void Add(E enumVal)
        {
            try
            {
                // A conversion failure goes to ExceptionHandler.HandleVeryQuietly, and the mask
                // stays unchanged because the assignment is never reached.
                uint mask = ToMask(enumVal);
                _mask |= mask;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleVeryQuietly(ex);
            }
        }
        public void Add(IEnumerable<E> enumVals)
        {
            try
            {
                uint mask = ToMask(enumVals);
                _mask |= mask;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleVeryQuietly(ex);
            }
        }
        public void Remove(E enumVal)
        {
            try
            {
                uint mask = ToMask(enumVal);
                // ANDing with the complement clears only the given bits, so 0b0111 minus 0b0010
                // gives 0b0101.
                _mask &= ~mask;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleVeryQuietly(ex);
            }
        }
        public void Remove(IEnumerable<E> enumVals)
        {
            try
            {
                uint mask = ToMask(enumVals);
                _mask &= ~mask;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleVeryQuietly(ex);
            }
        }
        public IEnumerable<E> AsEnumerable()
        {
            return AsEnumerable(_mask);
        }
        //----------------------------------------------------------------------
        // Static convert operators
        //----------------------------------------------------------------------
        public static implicit operator BitMask<E>(E value)
        {
            return new BitMask<E>(value);
        }
        public static implicit operator BitMask<E>(uint value)
        {
            // The number is boxed and unboxed as E, which succeeds only when E's underlying type
            // matches exactly; otherwise it throws InvalidCastException.
            return new BitMask<E>((E)(object)value);
        }
        public static implicit operator BitMask<E>(int value)
        {
            return new BitMask<E>((E)(object)value);
        }
        public static implicit operator BitMask<E>(short value)
        {
            try
            {
                // The short is widened to uint first, and the conversion is retried through int if
                // the cast to E throws.
                return (BitMask<E>)(Convert.ToUInt32(value));
            }
            catch (InvalidCastException)
            {
                return (BitMask<E>)(Convert.ToInt32(value));
            }
        }
        public static implicit operator BitMask<E>(byte value)
        {
            // The byte goes in the first position of a four-byte buffer, and BitConverter reads
            // that buffer in host byte order. On little-endian hosts, 5 becomes 5.
            byte[] buffer = new byte[] { value, 0, 0, 0 };
            try
            {
                return (BitMask<E>)BitConverter.ToUInt32(buffer, 0);
            }
            catch (InvalidCastException)
            {
                return (BitMask<E>)BitConverter.ToInt32(buffer, 0);
            }
        }
        public static explicit operator E(BitMask<E> value)
        {
            return value.EnumValue;
        }
        public static explicit operator uint(BitMask<E> value)
        {
            return value._mask;
        }
        public static explicit operator int(BitMask<E> value)
        {
            return (int)value._mask;
        }

        //----------------------------------------------------------------------
        // Public static class members
        //----------------------------------------------------------------------
        public static IEnumerable<E> AsEnumerable(E enumVal)
        {
            return AsEnumerable(ToMask(enumVal));
        }
        //----------------------------------------------------------------------
        public static IEnumerable<E> AsEnumerable(uint mask)
        {
            // Scans 8 × 4 = 32 bits from lowest to highest, yielding one E per set bit, so a mask
            // of 0b101 yields 1 and then 4. The scan runs only when the result is enumerated.
            uint numBits = 8 * _maskSize;
            uint bit = 1;
            for (int i = 0; i < numBits; i++)
            {
                if (0 != (mask & bit))
                    yield return ToEnumValue(bit);
                bit <<= 1;
            }
        }

        //----------------------------------------------------------------------
        // Private static class members
        //----------------------------------------------------------------------
        private static uint ToMask(E enumVal)
        {
            // Enums backed by uint are read through ToUInt32, and all others through ToInt32 and
            // then reinterpreted, so -1 becomes 0xFFFFFFFF.
            return enumVal.GetTypeCode() == TypeCode.UInt32 ? enumVal.ToUInt32(null) : (uint)enumVal.ToInt32(null);
        }
        //----------------------------------------------------------------------
        private static uint ToMask(IEnumerable<E> enumVals)
        {
            if (null == enumVals) return 0;
            // Folding with OR from 0 means an empty sequence gives 0.
            return enumVals.Select(e => ToMask(e)).Aggregate(0u, (e1, e2) => e1 | e2);
        }
        //----------------------------------------------------------------------
        private static E ToEnumValue(uint mask)
        {
            // Unboxing must match E's underlying type, so the number is boxed as uint or as int to
            // suit it.
            if (typeof(E).GetEnumUnderlyingType() == typeof(uint))
            {
                return (E)(object)mask;
            }
            return (E)(object)(int)mask;
        }


        // Private members
        private uint _mask;
        private const uint _maskSize = sizeof(uint);

        public override string ToString() {
            // Prints the mask the way E's own ToString prints the equivalent enum value.
            return EnumValue.ToString();
        }
    }
}
