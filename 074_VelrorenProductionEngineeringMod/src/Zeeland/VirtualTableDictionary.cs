/*
 * A serializable dictionary from Type to object. It has a copy constructor that takes the entries
 * of another instance and the protected constructor that binary serialization uses to rebuild it.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Runtime.Serialization;

    [Serializable]
    internal class VirtualTableDictionary : Dictionary<Type, object>
    {
        public VirtualTableDictionary()
        {
        }

        /// <summary>
        /// Copies the key/value pairs into a new dictionary. The stored objects are shared with the
        /// source, not cloned.
        /// </summary>
        public VirtualTableDictionary(VirtualTableDictionary vt)
            : base(vt)
        {
        }

        protected VirtualTableDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
