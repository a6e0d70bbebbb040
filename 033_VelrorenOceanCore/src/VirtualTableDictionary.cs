/*
 * A Dictionary from Type keys to object values; the copy constructor copies another instance's
 * entries, and the protected constructor passes deserialization data to the base class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Velroren.Ocean.Core
{
    [Serializable]
    public class VirtualTableDictionary : Dictionary<Type, Object>
    {
        public VirtualTableDictionary() : base() {}
        public VirtualTableDictionary(VirtualTableDictionary vt) : base(vt) { }
        protected VirtualTableDictionary(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
