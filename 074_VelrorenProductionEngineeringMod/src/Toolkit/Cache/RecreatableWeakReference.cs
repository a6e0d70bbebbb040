using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
    /// <summary>
    /// Represents a weak reference that gets its value re-created if it's not alive anymore when its target is accessed.
    /// </summary>
    /// <typeparam name="T">The type of the target object.</typeparam>
    /// <typeparam name="ContextType">The type of the re-creation context.</typeparam>
    abstract class RecreatableWeakReference<T, ContextType> : WeakReference<T>, ITrackedReference<T>, IEquatable<ITrackedReference<T>>, ISerializable
        where T: class
    {
        #region Member Variables

        /// <summary>
        /// Stays at its default until a subclass calls SetContext; Recreate receives whatever value
        /// is held at the time of access.
        /// </summary>
        private ContextType m_Context;

        #endregion

        #region Construction and Finalization

        /// <summary>
        /// Initializes a new instance of the <see cref="RecreatableWeakReference{T, ContextType}"/> class.
        /// </summary>
        /// <param name="target">The target.</param>
        protected RecreatableWeakReference(T target) : base(target)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecreatableWeakReference{T, ContextType}"/> class.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="trackResurrection">if set to <c>true</c> track resurrection.</param>
        protected RecreatableWeakReference(T target, bool trackResurrection) : base(target, trackResurrection)
        {
        }

        #endregion Construction and Finalization

        #region Properties

        /// <summary>
        /// Gets the context.
        /// </summary>
        public ContextType Context
        {
            get { return m_Context; }
        }

        /// <summary>
        /// Gets or sets the target object the reference points to. The target is re-created if it is no longer alive.
        /// </summary>
        public override T Target
        {
            get
            {
                T target = base.Target;

                if (target == null)
                {
                    // Only runs after the weak target has been collected or was never set.
                    // Recreate may return null, in which case null is handed back and nothing is
                    // stored.
                    target = Recreate(m_Context);

                    if (target != null)
                    {
                        // Storing the rebuilt object goes through the setter so the reference
                        // points at it again and the last-use time is refreshed, until the next
                        // collection.
                        Target = target;
                    }
                }

                return target;
            }
            set
            {
                base.Target = value;
            }
        }

        #endregion Properties

        #region Conversion Operators

        /// <summary>
        /// Performs an implicit conversion from <see cref="RecreatableWeakReference&lt;T,ContextType&gt;"/> to <typeparamref name="T"/>. Shortcut for <see cref="FromRecreatableWeakReference(RecreatableWeakReference&lt;T,ContextType&gt;)"/>.
        /// </summary>
        public static implicit operator T(RecreatableWeakReference<T, ContextType> reference)
        {
            // Throws NullReferenceException when the reference itself is null, and may rebuild a
            // collected target.
            return reference.Target;
        }

        /// <summary>
        /// Converts the given recreatable weak reference to a strong reference.
        /// </summary>
        /// <param name="reference">The recreatable weak reference that shall be converted.</param>
        /// <returns>The strong reference to the target object.</returns>
        public static T FromRecreatableWeakReference(RecreatableWeakReference<T, ContextType> reference)
        {
            return reference.Target;
        }

        #endregion Conversion Operators

        #region ISerializable Members

        /// <summary>
        /// Sets the object's data to be serialized.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Reading Target here can trigger Recreate, so serializing a collected reference may
            // rebuild its object first.
            info.AddValue("Target", Target);
            base.GetObjectData(info, context);
        }

        #endregion

        #region Methods

        /// <summary>
        /// When overridden by inheritors re-creates the target object.
        /// </summary>
        /// <param name="context">The re-creation context.</param>
        /// <returns>The re-created target object.</returns>
        protected abstract T Recreate(ContextType context);

        /// <summary>
        /// Sets the re-creation context.
        /// </summary>
        /// <param name="context">The re-creation context.</param>
        protected void SetContext(ContextType context)
        {
            // Should be set before the target can be collected, because Recreate is passed this
            // value whenever the target is found dead.
            m_Context = context;
        }

        #endregion Methods
    }
}
