#region Using Directives
using System;
using System.Collections;
using System.Collections.Specialized;
#endregion

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// An attribute's identity is its name plus its owning entity. The entity is either given
    /// directly or found by name through the model on first use.
    /// </summary>
    public class AttributeDefinitionBase : IAttributeDefinition, IComparable
    {
        /// <summary>
        /// Contains the model used to look up the entity by name.
        /// </summary>
        private readonly IModel m_Model = null;
        /// <summary>
        /// Contains the entity name.  If this is null, the entity is known through local reference so don't go looking up using the name.
        /// </summary>
        private readonly string m_EntityName = null;
        /// <summary>
        /// Always contains a valid attribute name.  This doesn't depend on having the entity.
        /// </summary>
        private readonly string m_Name;
        /// <summary>
        /// Always contains a valid option.
        /// </summary>
        private readonly Optionality m_Optionality;
        /// <summary>
        /// Always contains a valid data type.
        /// </summary>
        private readonly QueryDataTypes m_DataType;
        /// <summary>
        /// Contains a string that indicates how this attribute is used.
        /// </summary>
        private readonly string m_Description;

        /// <summary>
        /// Denotes if the data type is a bulk type, i.e. must be a scalar.
        /// </summary>
        private readonly bool      m_IsBulk;

        /// <summary>
        /// Always contains the parent entity.  Internal logic may need to lazily load this value when null,
        /// creating an opportunity for recursion that would cause a stack overflow if exposed through the constructor.
        /// </summary>
        private IEntityDefinition   m_Entity = null;

        /// <summary>
        /// Contains a list of miscellaneous name/value pairs.  The types of this
        /// are not defined by this class.
        /// </summary>
        private IDictionary m_Properties = null;

        /// <summary>
        /// Create the attribute definition, including optional properties.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="attributeName"></param>
        /// <param name="dataType"></param>
        /// <param name="optionality"></param>
        /// <param name="description"></param>
        /// <param name="properties">Optional set of name/value pairs that will
        /// be set in order.</param>
        /// <exception cref="ArgumentNullException" />
        ///
        protected internal AttributeDefinitionBase(IEntityDefinition entity, string attributeName, QueryDataTypes dataType, Optionality optionality, string description,
            params Object[] properties)
        {
            // m_Model and m_EntityName stay null here, so the Entity getter returns this stored
            // reference and never looks anything up.
            this.m_Entity = entity;
            this.m_Name = attributeName;
            this.m_DataType = dataType;
            this.m_Optionality = optionality;
            this.m_Description = description;
            // Only CHAR_ARRAY, NCHAR_ARRAY and TINYINT_ARRAY count as bulk. The data type is
            // readonly, so the flag is worked out once here.
            this.m_IsBulk = m_DataType.Equals(QueryDataTypes.CHAR_ARRAY) || m_DataType.Equals(QueryDataTypes.NCHAR_ARRAY) || m_DataType.Equals(QueryDataTypes.TINYINT_ARRAY);
            SetPropertyValues(properties);
        }

        /// <summary>
        /// Create the attribute definition, including optional properties for
        /// an entity that might not yet be loaded.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="entityName"></param>
        /// <param name="attributeName"></param>
        /// <param name="dataType"></param>
        /// <param name="optionality"></param>
        /// <param name="description"></param>
        /// <param name="properties">Optional set of name/value pairs that will
        /// be set in order.</param>
        /// <exception cref="ArgumentNullException" />
        ///
        protected internal AttributeDefinitionBase(IModel model, string entityName, string attributeName, QueryDataTypes dataType, Optionality optionality, string description,
            params Object[] properties)
        {
            // m_Entity stays null here, so the first read of Entity resolves it through the model
            // by name.
            this.m_Model = model;
            this.m_EntityName = entityName;
            this.m_Name = attributeName;
            this.m_DataType = dataType;
            this.m_Optionality = optionality;
            this.m_Description = description;
            this.m_IsBulk = m_DataType.Equals(QueryDataTypes.CHAR_ARRAY) || m_DataType.Equals(QueryDataTypes.NCHAR_ARRAY) || m_DataType.Equals(QueryDataTypes.TINYINT_ARRAY);
            SetPropertyValues(properties);
        }

        /// <summary>
        /// Read the properties and set them.
        /// </summary>
        /// <param name="properties"></param>
        private void SetPropertyValues(object[] properties)
        {
            // Items are read as alternating name/value pairs, and each name must be a string. For
            // example, ("Changeable", ChangeableType.Volatile) sets one property. An odd count
            // throws IndexOutOfRangeException on the unpaired last item. With no extra arguments,
            // params gives an empty array, so nothing is set.
            for (int i = 0; i < properties.Length; i += 2)
                SetProperty((string)properties[i], properties[i + 1]);
        }

        /// <summary>
        /// Overrides any value contained for the <see cref="Properties" /> member.
        /// </summary>
        /// <param name="properties"></param>
        internal void SetProperties(IDictionary properties)
        {
            // The dictionary is kept by reference, not copied. Attributes given the same
            // dictionary see each other's changes.
            this.m_Properties = properties;
        }

        /// <summary>
        /// This operation is restricted to deriving classes and initialization time.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        protected AttributeDefinitionBase SetProperty(string name, Object value)
        {
            // The dictionary is created only when a first property is set, so attributes without
            // properties allocate none. A repeated name overwrites the earlier value.
            if (this.m_Properties == null)
                this.m_Properties = new global::System.Collections.Specialized.ListDictionary();
            this.m_Properties[name] = value;
            return this;
        }

        //####################################################################//
        #region IAttributeDefinition interface

        public QueryDataTypes DataType
        {
            get 
            {
                return this.m_DataType;    
            }
        }

        public string DataTypeName
        {
            get { return this.m_DataType.ToString(); }
        }

        public string Description
        {
            get 
            {
                return this.m_Description;    
            }
        }

        public IEntityDefinition Entity
        {
            get 
            {
                // The first read resolves the entity and caches it, so later reads skip the model
                // lookup.
                if (this.m_Entity == null)
                    this.m_Entity = this.m_Model.GetEntity(this.m_EntityName);
                return this.m_Entity;
            }
        }

        public IUnitMeasurement Measurement
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public string Name
        {
            get 
            {
                return this.m_Name;    
            }
        }

        public Optionality Optionality
        {
            get 
            {
                return this.m_Optionality;    
            }
        }

        public IDictionary Properties
        {
            get 
            {
                // Callers never get null. The returned dictionary is live, so writes to it change
                // this attribute's properties.
                if (this.m_Properties == null)
                    this.m_Properties = new global::System.Collections.Specialized.ListDictionary();
                return this.m_Properties;    
            }
        }

        /// <summary>
        /// Denotes if the data type is a bulk type, i.e. must be a scalar.
        /// </summary>
        public bool IsBulk
        {
            get
            {
                return m_IsBulk;
            }
        }

        #endregion

        #region IComparable interface

        public int CompareTo( object obj )
        {
            if ( obj == null )
                throw new ArgumentNullException( "obj" );

            //
            // NOTE: conversion/comparison complicated by difference
            //  between IModel inheriting from IComparable and
            //  IModelDefinitionElement inheriting from IComparable
            //  (plus also IComparable vs. IComparable<object>).
            //

            IAttributeDefinition a = obj as IAttributeDefinition;
            if ( a != null )
            {
                // Attributes are ordered by name first, then by owning entity on ties. For
                // example, "Id" sorts before "Name", and two "Id" attributes are ordered by their
                // entities.
                int result = this.Name.CompareTo( a.Name );
                return result == 0 ? this.Entity.CompareTo( a.Entity ) : result;
            }
            // A null argument throws ArgumentNullException. A non-attribute argument throws
            // ArgumentException.
            throw new ArgumentException( ResourceHelper.Compare_InvalidAttributeArgument( obj.ToString() ), "obj" );
        }

        #endregion
        //--------------------------------------------------------------------//
        #region C# comparison operators

        public override bool Equals( object obj )
        {
            // obj is typed as object, so this is a reference check and does not call the
            // overloaded ==.
            if ( this == obj )
                return true;

            IAttributeDefinition a = obj as IAttributeDefinition;
            if ( a == null )
                return false;

            // Entity may trigger the lazy model lookup. Same-named attributes on different
            // entities are not equal.
            return this.Name.Equals( a.Name ) && this.Entity.Equals( a.Entity );
        }

        public static bool operator == ( AttributeDefinitionBase a1, AttributeDefinitionBase a2 )
        {
            // Both casts to object force reference comparison, which avoids recursing into this
            // operator.
            if ( (object) a1 == (object) a2 )
                return true;
            if ( (object) a1 == null || (object) a2 == null )
                return false;

            return a1.Equals( a2 );
        }

        public static bool operator != ( AttributeDefinitionBase a1, AttributeDefinitionBase a2 )
        {
            return ! ( a1 == a2 );
        }

        /// <summary>
        /// Unlike ==, the ordering operators throw on null instead of placing null first or last.
        /// </summary>
        public static bool operator < ( AttributeDefinitionBase a1, AttributeDefinitionBase a2 )
        {
            if ( (object) a1 == null )
                throw new ArgumentNullException( "a1" );
            if ( (object) a2 == null )
                throw new ArgumentNullException( "a2" );

            return a1.CompareTo( a2 ) < 0;
        }

        public static bool operator > ( AttributeDefinitionBase a1, AttributeDefinitionBase a2 )
        {
            if ( (object) a1 == null )
                throw new ArgumentNullException( "a1" );
            if ( (object) a2 == null )
                throw new ArgumentNullException( "a2" );

            return a1.CompareTo( a2 ) > 0;
        }

        public override int GetHashCode()
        {
            // The hash uses the name only. Equal attributes always share a name, so this stays
            // consistent with Equals. Same-named attributes on different entities collide.
            return Name.GetHashCode();
        }

        #endregion
    }
}
