using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
    /// <summary>
    /// Represents a strong reference in the ODT cache.
    /// </summary>
    /// <typeparam name="T">The type of the referenced object.</typeparam>
    [Serializable]
    sealed partial class StrongReference<T> : ITrackedReference<T>, ISerializable where T: class
    {
        #region Member Variables

        private T m_Target;

        [NonSerialized]
        private DateTime m_LastReference;

        #endregion

        #region Conversion Operators

        /// <summary>
        /// Performs an implicit conversion from <see cref="StrongReference&lt;T&gt;"/> to <typeparamref name="T"/>. Shortcut for <see cref="FromStrongReference(StrongReference&lt;T&gt;)"/>.
        /// </summary>
        public static implicit operator T(StrongReference<T> reference)
        {
            return reference.Target;
        }

        /// <summary>
        /// Converts the given strong reference to the target object.
        /// </summary>
        /// <param name="reference">The strong reference whose target shall be converted.</param>
        /// <returns>The target object.</returns>
        public static T FromStrongReference(StrongReference<T> reference)
        {
            return reference.Target;
        }

        /// <summary>
        /// Performs an implicit conversion from <typeparamref name="T"/> to <see cref="StrongReference&lt;T&gt;"/>. Shortcut for <see cref="ToStrongReference"/>.
        /// </summary>
        public static implicit operator StrongReference<T>(T target)
        {
            // Every conversion allocates a new wrapper with a fresh last-use time; two conversions
            // of the same object give different wrappers.
            return new StrongReference<T>(target);
        }

        /// <summary>
        /// Converts the given target object to a strong reference to that object.
        /// </summary>
        /// <param name="target">The target object that shall be converted.</param>
        /// <returns>A strong reference to the target object.</returns>
        public static StrongReference<T> ToStrongReference(T target)
        {
            return (StrongReference<T>)target;
        }

        #endregion Conversion Operators

        #region ITrackedReference<T> Implementation

        /// <summary>
        /// Gets a value indicating whether the target object of the reference is still alive.
        /// </summary>
        public bool IsAlive
        {
            // A strong reference keeps its target reachable, so it is reported alive even when the
            // target is null.
            get { return true; }
        }

        /// <summary>
        /// Gets the type of the reference.
        /// </summary>
        public ReferenceType Type
        {
            get { return ReferenceType.Strong; }
        }

        /// <summary>
        /// Gets and sets the target object the reference points to.
        /// </summary>
        public T Target
        {
            get
            { 
                // Reading counts as a use: every get moves the last-use time, so cache aging sees
                // reads as well as writes.
                m_LastReference = DateTime.UtcNow;
                return m_Target;
            }
            set
            {
                m_Target = value;
                m_LastReference = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Gets the UTC time when the target object was last accessed.
        /// </summary>
        public DateTime LastReferenceTimeUtc
        {
            get { return m_LastReference; }
        }

        #endregion

        #region Construction & Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="StrongReference&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="target">The target object.</param>
        public StrongReference(T target)
        {
            m_Target = target;
            m_LastReference = DateTime.UtcNow;
        }

        /// <summary>
        /// Used when deserializing. The last-use time is not stored, so it restarts at the moment
        /// of deserialization.
        /// </summary>
        private StrongReference(SerializationInfo info, StreamingContext context)
        {
            m_Target = (T)info.GetValue("Target", typeof(T));
            m_LastReference = DateTime.UtcNow;
        }

        #endregion Construction & Initialization

        #region ISerializable Members

        /// <summary>
        /// Serializes the strong reference.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        /// <remarks>The time of last reference is not serialized.</remarks>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Target", m_Target);
        }

        #endregion
    }

    #region Equality Comparison

    partial class StrongReference<T> : IEquatable<ITrackedReference<T>>
    {
        #region IEquatable<ITrackedReference<T>> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(ITrackedReference<T> other)
        {
            T t = this.Target;
            // Reading the other target first also refreshes its last-use time, and for a
            // recreatable reference it may rebuild the target.
            T otherTarget = other.Target;

            // A dead other reference is never equal. A null own target is never equal either, even
            // when both targets are null.
            if (other.IsAlive)
            {
                // Equality is decided by the target type's Equals, so two references to equal but
                // distinct objects compare equal.
                return t == null ? false : t.Equals(otherTarget);
            }
            else
            {
                return false;
            }
        }

        #endregion
    }

    #endregion Equality Comparison
}
