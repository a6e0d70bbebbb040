/*
 * Exposes a domain object's attributes as a string-to-object dictionary whose entries are computed
 * on demand by per-attribute getter delegates. Subclasses fill the getter and setter tables
 * through the abstract GetAttributeValue and SetAttributeValue methods. The tables are built
 * lazily on first access and then stored on the facade accessor, so later objects sharing that
 * accessor reuse them without rebuilding. Every read passes through BuildGetterDictionary first
 * and every write through BuildSetterDictionary, while Add, Remove and Clear throw.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    public abstract class OdtDictionaryBase : OdtDomainObjectBaseForBridgeInterfaces,
        IOdtDictionary, IDictionary<string, object>
    {

        #region Setter/Getter stuff

        /// <summary>
        /// Reads one attribute from the object passed in; the delegate takes the object as an
        /// argument instead of capturing it, which lets one shared table serve many instances.
        /// </summary>
        public delegate object Getter(object value);
        public delegate void Setter(object me, object value);

        /// <summary>
        /// Implementations add one getter per attribute name; it runs only when a new table is
        /// built, followed right away by GetAttributeValueExtension on the same table.
        /// </summary>
        protected abstract void GetAttributeValue(IDictionary<string, Getter> dict);
        protected abstract void SetAttributeValue(IDictionary<string, Setter> dict);

        private IDictionary<string, Getter> m_GetterDelegates = null;
        private IDictionary<string, Setter> m_SetterDelegates = null;

        /// <summary>
        /// Implemented in the extension class to extend the dictionary from GetAttributeValue
        /// </summary>
        protected virtual void GetAttributeValueExtension(IDictionary<string, Getter> dict)
        {
        }




        /// <summary>
        /// Lookup order: the instance's own field, then the table cached on the facade accessor,
        /// and only when both are null a fresh table filled by GetAttributeValue then
        /// GetAttributeValueExtension, which is then published back to the accessor.
        /// </summary>
        private void BuildGetterDictionary()
        {
            if( m_GetterDelegates != null )
            {
                return;
            }
            m_GetterDelegates = (FacadeAccessor as AbstractOdtFacadeAccessor).Getters;
            if( m_GetterDelegates != null )
            {
                return;
            }
            m_GetterDelegates = new Dictionary<string, Getter>();
            GetAttributeValue( m_GetterDelegates );
            GetAttributeValueExtension( m_GetterDelegates );

            (FacadeAccessor as AbstractOdtFacadeAccessor).Getters = m_GetterDelegates;
        }

        /// <summary>
        /// Same three-step lazy lookup as BuildGetterDictionary but with no extension hook, so keys
        /// added by GetAttributeValueExtension can be readable without being writable.
        /// </summary>
        private void BuildSetterDictionary()
        {
            if( m_SetterDelegates != null )
            {
                return;
            }
            m_SetterDelegates = (FacadeAccessor as AbstractOdtFacadeAccessor).Setters;
            if( m_SetterDelegates != null )
            {
                return;
            }
            m_SetterDelegates = new Dictionary<string, Setter>();
            SetAttributeValue( m_SetterDelegates );
            (FacadeAccessor as AbstractOdtFacadeAccessor).Setters = m_SetterDelegates;
        }

        /// <summary>
        /// Snapshots every attribute by invoking each getter against me; keys cannot collide
        /// because they come from another dictionary.
        /// </summary>
        private static IDictionary<string, object> ToIDictionary( object me, IDictionary<string, Getter> getters )
        {
            IDictionary<string, object> dict = new Dictionary<string, object>();
            foreach( KeyValuePair<string, Getter> item in getters )
            {
                dict.Add( item.Key, item.Value( me ) );
            }
            return dict;
        }

        #endregion



        #region ctor

        protected OdtDictionaryBase(
                Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor,
                Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl impl )
            : base( accessor, impl )
        {
        }
        #endregion

        #region IDictionary<string,object> Members

        void IDictionary<string, object>.Add( string key, object value )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        /// <summary>
        /// Checks only the getter table, so a key that has only a setter reports as absent.
        /// </summary>
        public bool ContainsKey( string key )
        {
            BuildGetterDictionary();

            return m_GetterDelegates.ContainsKey( key );
        }

        public global::System.Collections.Generic.ICollection<string> Keys
        {
            get
            {
                BuildGetterDictionary();

                // Returns a copy, so changes to the returned list do not alter the table.
                return new List<string>( m_GetterDelegates.Keys );
            }
        }

        bool IDictionary<string, object>.Remove( string key )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public bool TryGetValue( string key, out object value )
        {
            BuildGetterDictionary();

            Getter getter = null;
            // A missing key yields false and a null value rather than an exception.
            if( m_GetterDelegates.TryGetValue( key, out getter ) )
            {
                value = getter( this );
                return true;
            }

            value = null;
            return false;
        }

        public global::System.Collections.Generic.ICollection<object> Values
        {
            get
            {
                BuildGetterDictionary();

                // Each access re-invokes every getter, so the values reflect the object's current
                // state and nothing is cached.
                List<object> list = new List<object>();
                foreach( KeyValuePair<string, Getter> getter in m_GetterDelegates )
                {
                    list.Add( getter.Value( this ) );
                }
                return list;
            }
        }

        public object this[string key]
        {
            get
            {
                BuildGetterDictionary();

                // No miss check here, unlike TryGetValue, so an unknown key fails on the table
                // lookup.
                return m_GetterDelegates[key]( this );
            }
            set
            {
                BuildSetterDictionary();

                Setter setter = null;
                // A key with no setter is ignored without error, so writes never add new entries.
                if( m_SetterDelegates.TryGetValue( key, out setter ) )
                {
                    setter( this, value );
                }
            }
        }

        #endregion

        #region ICollection<KeyValuePair<string,object>> Members

        void ICollection<KeyValuePair<string, object>>.Add( KeyValuePair<string, object> item )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        void ICollection<KeyValuePair<string, object>>.Clear()
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public bool Contains( KeyValuePair<string, object> item )
        {
            BuildGetterDictionary();

            Getter getter = null;
            if( !m_GetterDelegates.TryGetValue( item.Key, out getter ) )
            {
                return false;
            }
            object value = getter( this );
            // Null-safe comparison: when the getter returns null the pair matches only if its
            // value is also null; otherwise the live value's Equals decides, e.g. a getter
            // returning 5 matches a pair holding a boxed 5.
            if( value == null )
            {
                return item.Value == null;
            }
            return value.Equals( item.Value );
        }

        public void CopyTo( KeyValuePair<string, object>[] array, int arrayIndex )
        {
            BuildGetterDictionary();

            // Copies from a snapshot taken at call time; bounds and space checks are left to the
            // snapshot dictionary's CopyTo.
            ToIDictionary( this, m_GetterDelegates ).CopyTo( array, arrayIndex );
        }

        public int Count
        {
            get
            {
                BuildGetterDictionary();

                if( m_GetterDelegates == null )
                {
                    return 0;
                }
                return m_GetterDelegates.Count;
            }
        }

        public bool IsReadOnly
        {
            // Always reports read-only, in line with Add, Remove and Clear throwing.
            get { return true; }
        }

        bool ICollection<KeyValuePair<string, object>>.Remove( KeyValuePair<string, object> item )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        #endregion

        #region IEnumerable<KeyValuePair<string,object>> Members

        public global::System.Collections.Generic.IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            BuildGetterDictionary();
            // Enumerates a snapshot, so attribute changes during iteration neither show up nor
            // invalidate the enumerator.
            return ToIDictionary( this, m_GetterDelegates ).GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            // Routes the non-generic enumerator to the generic snapshot enumerator.
            return GetEnumerator();
        }

        #endregion

        public string ObjectType
        {
            // Uses the runtime type, so it names the concrete subclass rather than this base
            // class.
            get { return GetType().FullName; }
        }
    }
}
