using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin
{
    /// <summary>
    /// IDomainObjectImpl implementation that represents nulled data (e.g. INDEX.NULL).
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public abstract class NullBridgeBase : IDomainObjectImpl, INullObject
    {
        /// <summary>
        /// Shared by every instance to build nested null objects for interface-typed return values.
        /// </summary>
        private static readonly NullFactory<NullBridgeBase> myNullFactory = new NullFactory<NullBridgeBase>();
        /// <summary>
        /// Defaults are cached per return type, not per member, so two members with the same type
        /// return the same instance.
        /// </summary>
        private readonly IDictionary<Type, object> m_ReturnCache = new Dictionary<Type, object>();
        private Type m_InterfaceType;
        private IDictionary m_Overrides;
        /// <summary>
        /// Nesting level of this null object; nested null objects are created only while it is at
        /// most 1.
        /// </summary>
        private int m_Depth;
        internal int Depth { set { m_Depth = value; } }

        public Type InterfaceType { get { return m_InterfaceType; } set { m_InterfaceType = value; } }

        #region Constructors
        protected NullBridgeBase(IDictionary overrides)
        {
            m_Overrides = overrides;
        }

        protected NullBridgeBase(IDictionary overrides, Type interfaceType)
        {
            m_Overrides = overrides;
            m_InterfaceType = interfaceType;
        }

        protected NullBridgeBase() : this(new Hashtable()) { }
        #endregion

        /// <summary>
        /// Sets a new set of overrides that can be provided to return values for get requests.
        /// </summary>
        public void SetOverrides(IDictionary overrides)
        {
            m_Overrides = overrides;
        }

        /// <summary>
        /// Returns the value requested.
        /// </summary>
        /// <param name="member">The name of the requested member.</param>
        /// <param name="type">The type of the value being requested.</param>
        /// <returns>The null value to be returned for this member.</returns>
        private object GetNullValue(string member, Type type)
        {
            // Try to get the value from the overrides
            if (m_Overrides != null && m_Overrides.Contains(member))
            {
                return m_Overrides[member];
            }

            // If we don't know the known value (return value)...
            if (!m_ReturnCache.ContainsKey(type))
            {
                // Create a new known value
                object value = null;
                if (type.Equals(typeof(void)))
                {
                    // Always null for void.
                    value = null;
                }
                else if (type.IsArray)
                {
                    //well we should never return an array, but that is an implementation issue

                    //Array.CreateInstance(type) doesn't work since array is not the base type
                    //The init doesn't require actual type element type
                    value = Array.CreateInstance(type.GetElementType(), 0); 
                }
                else if (type.Equals(typeof(IEnumerator)))
                {
                    value = new NullEnumerator();
                }
                else if (TypeUtilities.Implements(type, typeof(IDomainObjectImpl)))
                {
                    value = null;
                }
                else if (type.IsInterface)
                {
                    // Beyond this depth the value stays null, and that null is cached, so deeper
                    // interface members keep returning null.
                    if (m_Depth <= 1)// keep it to only one depth level, because of the deadlock danger
                    {
                        Hashtable ov = new Hashtable();
                        // Collection-like interfaces get Count 0 and MoveNext false, so they
                        // behave as empty.
                        if (TypeUtilities.Implements(type, typeof(IEnumerable)))
                            ov["Count"] = 0;
                        if (TypeUtilities.Implements(type, typeof(IEnumerator)))
                            ov["MoveNext"] = false;
                        value = myNullFactory.CreateNullInstance(type, ov);
                        if (value != null)
                            ((NullBridgeBase)value).Depth = m_Depth + 1;
                    }
                }
                else
                {
                    // Value types and classes other than arrays have no default here, so the
                    // request throws.
                    throw new NullValueException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.NullValueExceptionText, member));
                }
                // Add the value we found (or created) into the return cache
                // even this could be null
                m_ReturnCache[type] = value;
            }

            return m_ReturnCache[type];
        }

        /// <summary>
        /// Implements the getters of the properties.
        /// </summary>
        public object GetCallback(string member, Type returnType)
        {
            // A missing member or type yields null without touching the cache.
            if (member == null || returnType == null)
            {
                return null;
            }

            return GetNullValue(member, returnType);
        }

        /// <summary>
        /// Implements the setters of the properties.
        /// </summary>
        public void SetCallback(string member)
        {
            // A null member name is silently ignored; any named set attempt throws, because null
            // objects are read-only.
            if (member == null)
            {
                return;
            }

            throw new UpdateException(ResourceStrings.CannotUpdateANullObject);
        }

        /// <summary>
        /// Implements the methods.
        /// </summary>
        public object MethodCallback(string member, Type returnType)
        {
            if (member == null || returnType == null)
            {
                return null;
            }

            return GetNullValue(member, returnType);
        }

        #region IDomainObjectImpl members
        public IImplAccessor Accessor { get { return null; } }
        /// <summary>
        /// Always false, so callers can tell a null object from a live implementation.
        /// </summary>
        public bool IsGood { get { return false; } }
        public INuDataSource DataSource { get { return null; } }

        /// <summary>
        /// Subscriptions are discarded, because a null object never changes.
        /// </summary>
        public event EventHandler<ImplChangeEventArgs> Changed
        {
            add { }
            remove { }
        }

        public event EventHandler<ImplChangeEventArgs> Changing
        {
            add { }
            remove { }
        }

        private object m_UniqueId;
        public object UniqueId { get { return m_UniqueId; } set { m_UniqueId = value; } }
        #endregion
    }
}
