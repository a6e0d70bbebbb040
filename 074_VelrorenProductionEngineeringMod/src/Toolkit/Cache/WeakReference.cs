using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
    /// <summary>
    /// Represents a weak reference in the ODT cache.
    /// </summary>
    /// <typeparam name="T">The type of the referenced object.</typeparam>
    [Serializable]
    partial class WeakReference<T> : global::System.WeakReference, ITrackedReference<T> where T: class
    {
        #region Member Variables

        /// <summary>
        /// Starts at construction time, so a reference that is never read still ages from the
        /// moment it was created.
        /// </summary>
        private DateTime m_LastReferenceTimeUtc = DateTime.UtcNow;

        #endregion

        #region Construction & Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakReference{T}"/> class.
        /// </summary>
        public WeakReference(T target) : base(target)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakReference{T}"/> class.
        /// </summary>
        public WeakReference(T target, bool trackResurrection)
            : base(target, trackResurrection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakReference{T}"/> class.
        /// </summary>
        protected WeakReference(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
            // The last-use time is not serialized, so a deserialized reference counts as used just
            // now.
            m_LastReferenceTimeUtc = DateTime.UtcNow;
        }

        #endregion Construction & Initialization

        #region ITrackedReference<T> Implementation

        /// <summary>
        /// Gets the type of the reference.
        /// </summary>
        public ReferenceType Type
        {
            get { return ReferenceType.Weak; }
        }

        /// <summary>
        /// Gets or sets the target object the reference points to.
        /// </summary>
        public virtual T Target
        {
            get
            { 
                m_LastReferenceTimeUtc = DateTime.UtcNow;
                // The cast succeeds for a collected target because null casts to any reference
                // type; callers must check for null.
                return (T)base.Target;
            }
            set
            {
                base.Target = value;
                m_LastReferenceTimeUtc = DateTime.UtcNow;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the UTC time when the target object was last accessed.
        /// </summary>
        public DateTime LastReferenceTimeUtc
        {
            get { return m_LastReferenceTimeUtc; }
        }

        #endregion Public Properties

        #region ISerializable Members

        /// <summary>
        /// Serializes the weak reference.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        /// <remarks>The time of last reference is not serialized.</remarks>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        #endregion
    }

    #region Equality Comparison

    partial class WeakReference<T> : IEquatable<ITrackedReference<T>>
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
            // Both targets are read before the liveness check, so comparing always refreshes both
            // last-use times.
            T t = this.Target;
            T otherTarget = other.Target;

            // Requires both sides alive, and it runs after the reads above. A recreatable
            // reference read above may have been rebuilt and so count as alive here.
            if (this.IsAlive && other.IsAlive)
            {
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
